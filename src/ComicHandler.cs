/*
 * On start, shows the comic for the current level (level 1 uses index 0) and hides the HUD half a
 * second later.
 */
using UnityEngine;

public class ComicHandler : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (Comics[UserPrefs.currentLevel - 1])
        {
            Comics[UserPrefs.currentLevel - 1].SetActive(true);
            Invoke("DisableHud", 0.5f);
        }
    }

    public GameObject[] Comics;
	public GameObject HUD;

    void DisableHud()
	{
		HUD.SetActive(false);
    }
}
