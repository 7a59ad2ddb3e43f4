// Stand-ins for the ad networks' plugins (Google Mobile Ads, Unity Ads, Audience Network,
// Chartboost): a load completes at once, a show prints one line naming the network and the kind
// of ad, nothing touches the network and no id is checked.
using System;

namespace AdNetworks
{
    public class StandInAd
    {
        readonly string shown;
        bool loaded;

        protected StandInAd(string shown) => this.shown = shown;

        public void LoadAd() => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine(shown);
            loaded = false;
        }
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition { TopLeft }

    public class BannerView
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdPosition position) => this.position = position;

        public void LoadAd() => Console.WriteLine("AdMob: banner shown at " + position);
        public void Hide() => Console.WriteLine("AdMob: banner hidden");
    }

    public class InterstitialAd : AdNetworks.StandInAd
    {
        public InterstitialAd(string adUnitId) : base("AdMob: interstitial shown") { }
    }
}

namespace AudienceNetwork
{
    public class InterstitialAd : AdNetworks.StandInAd
    {
        public InterstitialAd(string placementId) : base("Audience Network: interstitial shown") { }
    }

    public class NativeAd : AdNetworks.StandInAd
    {
        public NativeAd(string placementId) : base("Audience Network: native ad shown") { }
    }
}

namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static void ShowInterstitial(string location) => Console.WriteLine("Chartboost: interstitial shown");
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished, Skipped, Failed }

    public static class Advertisement
    {
        /// <summary>What a show reports; Finished, as in the plugin's test mode, unless a test sets another.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Show(string placementId, Action<ShowResult> done = null)
        {
            Console.WriteLine("Unity Ads: " + placementId + " shown");
            done?.Invoke(result);
        }
    }
}
