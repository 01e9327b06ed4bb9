/*
 * Stretches this object's x scale by how much wider the screen is than 4:3 and stores that factor;
 * 16:9 gives about 1.33.
 */
using UnityEngine;

public class ScreenResolutionHandler : MonoBehaviour {

    float defaultRatio = 1.33333333f;

    void Awake() {
        float aspectRatio = (float)Screen.width / Screen.height;
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(aspectRatio / defaultRatio, scale.y, scale.z);
        Constants.XSCALE = aspectRatio / defaultRatio;
    }
}
