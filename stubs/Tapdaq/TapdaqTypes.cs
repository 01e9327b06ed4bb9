// Stand-in for the Tapdaq ad SDK's types: ad kinds, sizes, callbacks and the video reward.
namespace Tapdaq
{
    public enum AdTypes
    {
        Interstitial,
        Video,
        Rewarded,
        CPOverAll,
        CPCategory
    }

    public enum AdSizes
    {
        Small,
        Large
    }

    public delegate void AdAvailableDelegate(AdTypes type, AdSizes size);

    public delegate void TapdaqReadyDelegate();

    public delegate void RewardUserDelegate(TDVideoReward videoReward);

    public class TDVideoReward
    {
        public int RewardAmount;
    }
}
