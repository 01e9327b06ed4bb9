using UnityEngine;

/// <summary>
/// The episode carousel (tag "CarouselMenu"): each episode has a lock overlay shown while the
/// episode is locked.
/// </summary>
public class CarouselEventListenerNew : MonoBehaviour
{
    /// <summary>
    /// One per episode, episode 1 first.
    /// </summary>
    public GameObject[] lockOverlays;

    /// <summary>
    /// Unlocks the 1-based episode and saves.
    /// </summary>
    public void UnlockEpisdoe(int episode)
    {
        UserPrefs.episodeUnlockArray[episode - 1] = true;
        UserPrefs.Save();
    }

    public void updateOverlay()
    {
        for (int i = 0; i < lockOverlays.Length; i++)
        {
            lockOverlays[i].SetActive(!UserPrefs.episodeUnlockArray[i]);
        }
    }
}
