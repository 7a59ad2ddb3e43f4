/*
 * Keeps one AdMob object alive across scene loads, reached through the static instance. Its
 * interstitial is requested on Awake and requested again after every show attempt, shown or not,
 * so a later call finds a fresh one. BannerTL is static and makes and loads a new top-left banner
 * each time it is called.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// AdMob's banner and interstitial. Lives in "unit" and is kept across scene loads.
/// </summary>
public class AdmobScript : MonoBehaviour
{
    public static AdmobScript instance;

    public static BannerView bannerView;

    InterstitialAd interstitial;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd("admob-interstitial");
        interstitial.LoadAd();
    }

    public static void BannerTL()
    {
        bannerView = new BannerView("admob-banner", AdPosition.TopLeft);
        bannerView.LoadAd();
    }

    public void showInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        RequestInterstitial();
    }
}
