/*
 * Shows a new-episode popup. Start sets the episode label for unlocked episodes 2 and 3, and the
 * OK handler, depending on currentFontEpisode, has the carousel menu unlock an episode and refresh
 * its overlay.
 */
using UnityEngine;


public class NewEpisodeUnlocked : MonoBehaviour
{

	public UILabel lblEpisodeName;
	// Use this for initialization
	void Start () {
		if (UserPrefs.unlockedEpisodeNumber == 2) {
			lblEpisodeName.text = "";
		} if (UserPrefs.unlockedEpisodeNumber == 3) {
			lblEpisodeName.text = "";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LevelUnlockedOk() {
		// A currentFontEpisode of 0, or any value above 2, does nothing; the carousel is looked up
		// by its tag on each call.
		if (UserPrefs.currentFontEpisode == 0) {
		}
		else  if (UserPrefs.currentFontEpisode == 1) {
			GameObject.FindGameObjectWithTag("CarouselMenu").GetComponent<CarouselEventListenerNew>().UnlockEpisdoe(3);
			GameObject.FindGameObjectWithTag("CarouselMenu").GetComponent<CarouselEventListenerNew>().updateOverlay();
		}
		else  if (UserPrefs.currentFontEpisode == 2) {
			GameObject.FindGameObjectWithTag ("CarouselMenu").GetComponent<CarouselEventListenerNew>().UnlockEpisdoe (2);
			GameObject.FindGameObjectWithTag("CarouselMenu").GetComponent<CarouselEventListenerNew>().updateOverlay();
		}
	}
}
