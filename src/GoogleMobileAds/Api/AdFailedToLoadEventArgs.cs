using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Carries the failure message to handlers of an ad-load failure.
    /// </summary>
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        public string Message { get; set; }
    }
}
