using System;
using System.Reflection;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A singleton for interfacing with the Mobile Ads SDK. This should be done before loading
    /// any ads.
    /// </summary>
    public class MobileAds
    {
        /// <summary>
        /// The Mobile Ads SDK client.
        /// </summary>
        private static readonly IMobileAdsClient client = GetMobileAdsClient();

        /// <summary>
        /// Initializes the Mobile Ads SDK.
        /// </summary>
        /// <param name="appId">The AdMob app ID.</param>
        public static void Initialize(string appId)
        {
            // Delegates to the platform client, which is resolved once when the class is first
            // used.
            client.Initialize(appId);
        }

        /// <summary>
        /// Gets the mobile ads client.
        /// </summary>
        /// <returns>
        /// The mobile ads client.
        /// </returns>
        private static IMobileAdsClient GetMobileAdsClient()
        {
            // Looked up by name in Assembly-CSharp, so no compile-time reference is needed. If it
            // is not found, type is null and the static initializer throws.
            Type type = Type.GetType(
                    "GoogleMobileAds.GoogleMobileAdsClientFactory,Assembly-CSharp");
            MethodInfo methodInfo = type.GetMethod(
                    "MobileAdsInstance",
                    BindingFlags.Public | BindingFlags.Static);
            // The factory method is static, so it is invoked with no instance and no arguments.
            return (IMobileAdsClient)methodInfo.Invoke(null, null);
        }
    }
}
