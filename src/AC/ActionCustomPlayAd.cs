using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable
using GoogleMobileAds.Api;

// The concept of the following code is to sub-class the generic AC Action class in order to define a customised action script.

namespace AC
{
    [System.Serializable]
    // serializable provides the function fields defined below to be exposed in the properties in the editor.

    public class ActionCustomPlayAd : Action
    {

        public int destinationSceneIndex;
        public int destinationMarkerIndex;

        private InterstitialAd interstitial;
        private bool loadedOnce;   
        private bool loadFailed;

        public ActionCustomPlayAd ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Play Ad";
            description = "Load and Play an Interstitial.";
        }

        public override float Run ()
        {
            // A new ad is requested each time the action starts; while it loads, loadedOnce is
            // true and later calls only poll the same ad.
            if (!loadedOnce)
            {
                RequestInterstitial();
            }
            // Until the ad loads, Run returns 0.1, so AC polls every tenth of a second; once it is
            // shown, or fails to load, the action ends.
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                loadedOnce = false;
                return 0f;
            }
            else if (loadFailed)
            {
                loadedOnce = false;
                return 0f;
            }
            else
            {
                loadedOnce = true;
                return 0.1f;
            }
            
        }

        private void RequestInterstitial()
        {
            // This placeholder ad unit id must be replaced before any real ad can be requested.
            string adUnitId = "YOUR_AD_UNIT_ID";


            // Initialize an InterstitialAd, releasing the one before it.
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            interstitial = new InterstitialAd(adUnitId);
            loadFailed = false;
            interstitial.OnAdFailedToLoad += (sender, args) => loadFailed = true;



            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder()
                .Build();

            // Load the interstitial with the request.
            interstitial.LoadAd(request);
        }
    }
}
