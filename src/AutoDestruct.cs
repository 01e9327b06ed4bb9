/*
 * Destroys its game object on the first frame after lifeTime seconds from Start. When
 * isFakeLoading is set and audio was disabled, it turns sound back on first.
 */
using UnityEngine;

public class AutoDestruct : MonoBehaviour
{
    public float lifeTime = 1f;
    private float creationTime;
    public bool isFakeLoading;

    void Start()
    {
        creationTime = Time.time;
    }

    void Update()
    {
        if (Time.time > creationTime + lifeTime)
        {
            if (isFakeLoading && UserPrefs.isAudioDisabled)
            {
                UserPrefs.isSound = true;
                UserPrefs.isAudioDisabled = false;
            }
            Destroy(gameObject);
        }
    }
}
