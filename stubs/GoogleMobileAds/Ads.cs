// Stand-in for the Google Mobile Ads SDK parts the plugin files and the play-ad action call: the
// client factory and its client, interstitials, requests and native template ads. No ad network:
// an ad loads at once, and showing it is a log line.
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}

namespace GoogleMobileAds
{
    using GoogleMobileAds.Common;

    public class GoogleMobileAdsClientFactory
    {
        private class MobileAdsClient : IMobileAdsClient
        {
            public void Initialize(string appId)
            {
                Debug.Log("Mobile Ads initialized with app id " + appId);
            }
        }

        public static IMobileAdsClient MobileAdsInstance()
        {
            return new MobileAdsClient();
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        /// <summary>No ad network: a load never fails, so this is never raised.</summary>
        public event System.EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Destroy() { loaded = false; }

        public void Show()
        {
            Debug.Log("Interstitial ad shown: " + adUnitId);
        }
    }

    public class CustomNativeTemplateAd { }
}
