// Stand-in for the Tapdaq ad SDK's manager: no ad is ever available unless a test makes one available.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tapdaq
{
    public class TapdaqManager
    {
        private static TapdaqManager instance;

        private readonly HashSet<AdTypes> available = new HashSet<AdTypes>();
        private AdAvailableDelegate adAvailable;
        private bool crossPromotionShown;
        private AdTypes shownCrossPromotion;
        private Action crossPromotionClosed;

        public static TapdaqManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TapdaqManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// For tests: makes an ad of this type available (or not).
        /// </summary>
        public void SetAvailable(AdTypes type, bool isAvailable)
        {
            if (isAvailable)
            {
                available.Add(type);
            }
            else
            {
                available.Remove(type);
            }
        }

        /// <summary>
        /// Keeps the availability callback; the stand-in is ready at once.
        /// </summary>
        public void InitTapdaq(AdAvailableDelegate onAdAvailable, TapdaqReadyDelegate onReady)
        {
            adAvailable = onAdAvailable;
            if (onReady != null)
            {
                onReady();
            }
        }

        public void LoadCrossPromotion(AdTypes type, AdSizes size)
        {
            Load(type, size);
        }

        public void LoadAd(AdTypes type)
        {
            Load(type, AdSizes.Small);
        }

        public bool IsInterstitialReady()
        {
            return available.Contains(AdTypes.Interstitial);
        }

        public bool IsRewardedAdReady()
        {
            return available.Contains(AdTypes.Rewarded);
        }

        /// <summary>
        /// Shows the cross-promotion until CrosspromotionAction closes it, then calls closed.
        /// Returns false (and shows nothing) when none is available.
        /// </summary>
        public bool ShowCrosspromotionAd(Image image, AdTypes type, AdSizes size, Action closed = null)
        {
            if (!available.Contains(type))
            {
                Debug.Log("Tapdaq: " + type + " cross-promotion not available");
                return false;
            }
            Debug.Log("Tapdaq: " + type + " cross-promotion shown");
            crossPromotionShown = true;
            shownCrossPromotion = type;
            crossPromotionClosed = closed;
            return true;
        }

        /// <summary>
        /// A press on the shown cross-promotion ("GetItNow", "Close" ...) acts and closes it.
        /// </summary>
        public void CrosspromotionAction(string action, AdTypes type)
        {
            if (!crossPromotionShown || shownCrossPromotion != type)
            {
                return;
            }
            Debug.Log("Tapdaq: " + type + " cross-promotion " + action + ", closed");
            crossPromotionShown = false;
            Action closed = crossPromotionClosed;
            crossPromotionClosed = null;
            if (closed != null)
            {
                closed();
            }
        }

        public void ShowInterstitial()
        {
            Show(AdTypes.Interstitial);
        }

        public void ShowVideo()
        {
            Show(AdTypes.Video);
        }

        /// <summary>
        /// When a rewarded video is available it plays to the end and the user is rewarded.
        /// </summary>
        public void ShowRewardedVideo(RewardUserDelegate rewardUser)
        {
            if (Show(AdTypes.Rewarded) && rewardUser != null)
            {
                rewardUser(new TDVideoReward { RewardAmount = 1 });
            }
        }

        private void Load(AdTypes type, AdSizes size)
        {
            if (!available.Contains(type))
            {
                Debug.Log("Tapdaq: " + type + " not available");
                return;
            }
            if (adAvailable != null)
            {
                adAvailable(type, size);
            }
        }

        private bool Show(AdTypes type)
        {
            if (!available.Contains(type))
            {
                Debug.Log("Tapdaq: " + type + " not available");
                return false;
            }
            Debug.Log("Tapdaq: " + type + " shown");
            return true;
        }
    }
}
