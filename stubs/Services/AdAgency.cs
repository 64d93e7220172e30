// Stand-in for the ad SDK's agency: no ad is shown here; each ad logs that it played and finishes.
using System;
using UnityEngine;

public class AdAgency
{
    public static AdAgency self = new AdAgency();

    public void PlayInterstitialAd(Action onFinished, Action onFailed)
    {
        Debug.Log("AdAgency: interstitial ad played");
        onFinished();
    }

    public void PlayRewardedAd(Action onFinished, Action onFailed)
    {
        Debug.Log("AdAgency: rewarded ad played");
        onFinished();
    }
}
