/*
 * Stand-in for the Appodeal ad SDK: an ad type counts as loaded once initialize named it; a
 * rewarded video runs the registered callbacks at once, an interstitial only says it was shown.
 */
using System;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 1, SKIPPABLE_VIDEO = 2, REWARDED_VIDEO = 4;
        static int initialized;
        static IRewardedVideoAdListener rewardedVideoListener;

        public static void confirm(int adTypes) { }
        public static void disableLocationPermissionCheck() { }
        public static void initialize(string appKey, int adTypes) => initialized |= adTypes;
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => rewardedVideoListener = listener;
        public static bool isLoaded(int adType) => (initialized & adType) == adType;

        public static void show(int adType)
        {
            if (adType == INTERSTITIAL)
            {
                Console.WriteLine("ad interstitial shown");
            }
            else if (adType == REWARDED_VIDEO && rewardedVideoListener != null)
            {
                rewardedVideoListener.onRewardedVideoShown();
                rewardedVideoListener.onRewardedVideoFinished(1, "reward");
                rewardedVideoListener.onRewardedVideoClosed();
            }
        }
    }
}
