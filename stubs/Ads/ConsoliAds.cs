// Stand-in for the ads package (ConsoliAds, through its wrapper ConsoliGSSUtills). No ad is shown: each
// call logs itself, a rewarded video counts as watched to its end, and after removeAds the ads and the
// banner are not shown at all.
using UnityEngine;

public static class ConsoliGSSUtills
{
    internal static bool adsRemoved;

    public static void showAd(int index)
    {
        if (!adsRemoved)
        {
            Debug.Log("showAd(" + index + ")");
        }
    }

    public static void showBanner()
    {
        if (!adsRemoved)
        {
            Debug.Log("showBanner");
        }
    }

    public static void showExitAd()
    {
        Debug.Log("showExitAd");
    }

    public static void showRewardedVideo()
    {
        Debug.Log("showRewardedVideo");
        ConsoliAds.onRewardedVideoAdShownEvent?.Invoke();
    }

    public static void removeAds()
    {
        adsRemoved = true;
        Debug.Log("removeAds");
    }
}

public static class ConsoliAds
{
    public static Action onRewardedVideoAdShownEvent;
}
