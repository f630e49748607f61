using System;

namespace Alrinor.Sprout.Licensing
{
    public sealed partial class LicenseManager
    {
        /// <summary>The configuration of the last Initialize or ReloadSettings call.</summary>
        public LicensingConfiguration Configuration { get; private set; }

        /// <summary>The licence server hosts that stream clients are handed: the floating licence server of the configuration.</summary>
        public string LicenseServerHosts => this.Configuration?.FloatingServer;

        public void Initialize(LicensingConfiguration configuration)
        {
            this.Configuration = configuration;
            this.Initialize();
        }

        public void ReloadSettings(LicensingConfiguration configuration)
        {
            this.Configuration = configuration;
            this.ReloadSettings();
        }

        /// <summary>
        /// Releases a licence kept on the feature, so the next check-out asks the server again.
        /// </summary>
        public void ClearCachedCheckOut(FeatureDefinition feature)
        {
            var kept = feature.GetClmHandle();
            feature.SetClmHandle(null);
            if (kept != null && kept.Handle != null)
            {
                kept.Handle.Dispose();
            }
        }

        /// <summary>
        /// The entitlement id of the feature's licence, or null when no licence can be checked out.
        /// </summary>
        public string GetEntitlementId(FeatureDefinition feature)
        {
            FeatureInfo featureInfo;
            if (!this.TryCheckOut(feature, out featureInfo))
            {
                return null;
            }

            using (featureInfo)
            {
                return featureInfo.EntitlementId;
            }
        }

        /// <summary>
        /// As <see cref="GetMaintenanceEndDate()"/>, for the given maintenance feature.
        /// </summary>
        public DateTime? GetMaintenanceEndDate(FeatureDefinition maintenance)
        {
            FeatureInfo featureInfo;
            if (!this.TryVerifyBaseFeature() || !this.TryCheckOut(maintenance, out featureInfo))
            {
                return null;
            }

            using (featureInfo)
            {
                if (!featureInfo.EndDate.HasValue)
                {
                    return null;
                }

                return DateTime.Now.Date.AddDays(featureInfo.EndDate.Value.Subtract(DateTime.Now.Date).Days);
            }
        }
    }
}
