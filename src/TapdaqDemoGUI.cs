/*
 * Connects UI buttons to the Tapdaq ad manager. Init registers the availability and ready
 * callbacks. The Request and Load methods ask for cross-promotion, interstitial, video and
 * rewarded ads, and the Show methods display them. Cross-promotion ads are drawn into one of four
 * Image slots chosen by type and size. Start caches TapdaqManager.Instance, so the other methods
 * depend on Start having run.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

using Tapdaq;
public class TapdaqDemoGUI : MonoBehaviour
{
    public Image overallImg;
    public Image categoryImg;
    public Image overallImgLarge;
    public Image categoryImgLarge;
    public Text rewardtxt;
	void Start () {
        mgr = TapdaqManager.Instance;
		
	}
   /// <summary>
   /// Availability callback passed to InitTapdaq; it only logs the type and size of the ad that
   /// became available.
   /// </summary>
   public void OnAdAvailable(AdTypes type, AdSizes AdSize)
    {
        Debug.Log("Demo: Ad Is Available. [Type: "+ type.ToString()+", Size: "+AdSize);
    }
    /// <summary>
    /// Ready callback passed to InitTapdaq; it does nothing.
    /// </summary>
    public void onTapdaqInitialized() { }
	
    TapdaqManager mgr;
    public void Init()
    {
        Debug.Log("Demo: Init");
        mgr.InitTapdaq(new AdAvailableDelegate(OnAdAvailable), new TapdaqReadyDelegate(onTapdaqInitialized));
    }
    public void RequestoverAll()
    {
        mgr.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Small);
    }
    public void RequestoverAllLarge()
    {
        mgr.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large);
    }
    public void RequestCategory()
    {
        mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Small);
    }
    public void RequestCategoryLarge()
    {
        mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Large);
    }
    public void ShowOverAll()
    {
        mgr.ShowCrosspromotionAd(overallImg, AdTypes.CPOverAll, AdSizes.Small);
    }
    public void ShowOverAllLarge()
    {
        mgr.ShowCrosspromotionAd(overallImgLarge, AdTypes.CPOverAll, AdSizes.Large);
    }
    public void ShowCategory()
    {
        mgr.ShowCrosspromotionAd(categoryImg, AdTypes.CPCategory, AdSizes.Small);
    }
    public void ShowCategoryLarge()
    {
        mgr.ShowCrosspromotionAd(categoryImgLarge, AdTypes.CPCategory, AdSizes.Large);
    }
    public void ClickOverAll()
    {
        // Both click handlers send the same "GetItNow" action and differ only in ad type.
        mgr.CrosspromotionAction("GetItNow", AdTypes.CPOverAll);
    }
    public void ClickCategory()
    {
        mgr.CrosspromotionAction("GetItNow", AdTypes.CPCategory);
    }
    public void LoadInterstitial()
    {
        mgr.LoadAd(AdTypes.Interstitial);
    }
    public void ShowInterstitial()
    {
         mgr.ShowInterstitial();
    }
    public void LoadVideo()
    {
        mgr.LoadAd(AdTypes.Video);
    }
    public void ShowVideo()
    {
        mgr.ShowVideo();
    }
    public void LoadRewardedVideo()
    {
        mgr.LoadAd(AdTypes.Rewarded);
    }
    public void ShowRewardedVideo()
    {
        mgr.ShowRewardedVideo(new RewardUserDelegate(RewardUser));
    }
    /// <summary>
    /// Reward callback passed with ShowRewardedVideo; an amount of 5 shows as "Reward:==5".
    /// </summary>
    public void RewardUser(Tapdaq.TDVideoReward videoReward)
    {
        rewardtxt.text = "Reward:=="+ videoReward.RewardAmount;
    }
    public void isRewardedAdready()
    {
        // The bool is appended to the message as True or False.
        Debug.Log("Demo: isRewardedAdReady" + mgr.IsRewardedAdReady());
    }
   
   
    void OnGUI()
    {
    }
}
