using UnityEngine;
using TSMC;

/// <summary>
/// Hides the ad notice when the player has paid to remove ads.
/// </summary>
public class RemoveBanner : MonoBehaviour {

    public GameObject addMessage;
	// Use this for initialization
	void Start () {
        if (UserPrefs.isIgnoreAds)
        {
            addMessage.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
