using Tapdaq;

/// <summary>
/// Shows the ads that game states ask for through the ad network: the cross-promotion in state
/// CPCategory, an interstitial in state SHOWAD and at the start of the first level.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
    /// <summary>
    /// Set by the loading screen; the start-of-level interstitial is shown once per load.
    /// </summary>
    public bool isLevelStart;

    /// <summary>
    /// Called on every GameManager state change. In CPCategory the cross-promotion is shown; when
    /// none is available, or once it is closed, GameManager goes on to the state it put off.
    /// </summary>
    public void DisplayAd()
    {
        GameManager.GameState state = SingeltonBase<GameManager>.Instance.GetCurrentGameState();
        if (state == GameManager.GameState.CPCategory)
        {
            if (!TapdaqManager.Instance.ShowCrosspromotionAd(null, AdTypes.CPCategory, AdSizes.Small, CrossPromotionClosed))
            {
                CrossPromotionClosed();
            }
        }
        else if (state == GameManager.GameState.SHOWAD && isIntLoaded())
        {
            TapdaqManager.Instance.ShowInterstitial();
        }
    }

    public bool isIntLoaded()
    {
        return TapdaqManager.Instance.IsInterstitialReady();
    }

    public void ShowInterstitialOnLevelStart()
    {
        if (isLevelStart && isIntLoaded())
        {
            TapdaqManager.Instance.ShowInterstitial();
        }
        isLevelStart = false;
    }

    /// <summary>
    /// The cross-promotion is over: GameManager refuses state changes while in CPCategory unless
    /// canChange is set, so it is set before handing back.
    /// </summary>
    private void CrossPromotionClosed()
    {
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.CPCategory)
        {
            return;
        }
        GameManager.canChange = true;
        SingeltonBase<GameManager>.Instance.SwitchBackToBeforeCPState();
    }
}
