/*
 * Gives scene scripts one object, reached through the static instance and kept across scene loads,
 * that shows ads from three networks. The Audience Network interstitial must be loaded by
 * intersetialload before intersetial can show it. The rewarded video reports its outcome to
 * vehicleselection1.instance, and Nativead shows whatever nativeadds has loaded.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using AudienceNetwork;
using ChartboostSDK;

/// <summary>
/// Audience Network, Chartboost and Unity Ads. Lives in "unit" and is kept across scene loads.
/// </summary>
public class CallingAdds : MonoBehaviour
{
    public static CallingAdds instance;

    InterstitialAd interstitialAd;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void intersetialload()
    {
        interstitialAd = new InterstitialAd("fb-interstitial");
        interstitialAd.LoadAd();
    }

    public void intersetial()
    {
        // Without an earlier intersetialload the ad is null and nothing is shown; a shown ad is
        // not reloaded here.
        if (interstitialAd != null && interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
        }
    }

    public void chartboostadd()
    {
        Chartboost.ShowInterstitial("Default");
    }

    public void unityadd()
    {
        Advertisement.Show("video");
    }

    public void UnityRewarded()
    {
        Advertisement.Show("rewardedVideo", result =>
        {
            // Only an ad watched to the end pays.
            if (result == ShowResult.Finished)
            {
                vehicleselection1.instance.GiveReward();
                vehicleselection1.instance.rewardsuccess.SetActive(true);
            }
            else
            {
                vehicleselection1.instance.rewardfailed.SetActive(true);
            }
        });
    }

    public void Nativead()
    {
        NativeAd nativeAd = nativeadds.instance.nativeAd;
        if (nativeAd != null && nativeAd.IsLoaded())
        {
            nativeAd.Show();
        }
    }
}
