using System;
using Tapdaq;

/// <summary>
/// Plays rewarded videos through the ad network and reports the result to GameManager.
/// </summary>
public static class UnityAdsHelper
{
    /// <summary>
    /// Set by callers before ShowAd when the video earns a reward.
    /// </summary>
    public static bool isRewardedAd;

    /// <summary>
    /// FAILED when no video is available; FINISHED when it has played, with the time kept in
    /// UserPrefs.adLastTime.
    /// </summary>
    public static void ShowAd(string placement)
    {
        if (!TapdaqManager.Instance.IsRewardedAdReady())
        {
            SingeltonBase<GameManager>.Instance.UpdateUnityAdStatus(GameManager.UnityAdStatus.FAILED);
            return;
        }
        TapdaqManager.Instance.ShowRewardedVideo(VideoFinished);
    }

    private static void VideoFinished(TDVideoReward reward)
    {
        UserPrefs.adLastTime = DateTime.Now.ToBinary().ToString();
        UserPrefs.Save();
        SingeltonBase<GameManager>.Instance.UpdateUnityAdStatus(GameManager.UnityAdStatus.FINISHED);
    }
}
