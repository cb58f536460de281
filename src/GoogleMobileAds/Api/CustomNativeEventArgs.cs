using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Passes the loaded custom native template ad to event handlers.
    /// </summary>
    public class CustomNativeEventArgs : System.EventArgs
    {
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
