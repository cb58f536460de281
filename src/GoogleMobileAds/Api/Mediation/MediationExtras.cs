using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    /// <summary>
    /// Base class for per-network mediation extras: string pairs plus each platform's native
    /// builder class name.
    /// </summary>
    public abstract class MediationExtras
    {
        /// <summary>
        /// Only derived classes can assign the dictionary.
        /// </summary>
        public Dictionary<string, string> Extras { get; protected set; }

        public abstract string AndroidMediationExtraBuilderClassName { get; }

        public abstract string IOSMediationExtraBuilderClassName { get; }

        // Meant to be accessed by derived classes only.
        protected MediationExtras()
        {
        }
    }
}
