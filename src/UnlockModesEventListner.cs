using UnityEngine;

/// <summary>
/// The UnlockModes and UnlockLevelMenuNew pop-ups: a locked game mode or level is unlocked by
/// watching a rewarded video (GameManager.UpdateUnityAdStatus unlocks it in state UNLOCKMODES or
/// LOCKEDLEVELUNLOCK).
/// </summary>
public class UnlockModesEventListner : MonoBehaviour
{
    /// <summary>
    /// The mode on offer, set by the main menu's mode buttons.
    /// </summary>
    public static Constants.GAME_MODE mode;

    /// <summary>
    /// The pop-up registers as GameManager's current pop-up, so the video result closes it.
    /// </summary>
    public void WatchVideo()
    {
        SingeltonBase<GameManager>.Instance.currentPopUp = gameObject;
        UnityAdsHelper.isRewardedAd = true;
        UnityAdsHelper.ShowAd("rewardedVideo");
    }

    public void Close()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
    }
}
