/*
 * Plain data for the licence state: type and status, server and SDK version, expiry, grace and
 * refresh times, licensed and used totals of subscriptions and sites, and per-feature flags. It
 * has no logic; each value is whatever the filler set.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Licence state read from the licence client, turned into the licence page by
    /// ClmInfoVM.FromClmInfo.
    /// </summary>
    public class ClmInfo
    {
        public ClmLicenseType LicenseType { get; set; }
        public SbcClmLicenseStatus LicenseStatus { get; set; }
        public SbcClmLicenseStatus LicenseStatusIgnoreStartup { get; set; }
        public string LicenseServer { get; set; }
        public string LicenseSDKVersion { get; set; }
        /// <summary>
        /// These dates are nullable and may be absent, unlike ReleaseDate and the refresh times,
        /// which always hold a value, DateTime.MinValue by default.
        /// </summary>
        public DateTime? LicenseExpirationDate { get; set; }
        public DateTime? MaintenanceExpirationDate { get; set; }
        public DateTime ReleaseDate { get; set; }
        public DateTime? GracePeriodBegin { get; set; }
        public TimeSpan GracePeriodRemaining { get; set; }
        public DateTime NextAutomaticLicenseRefresh { get; set; }
        public DateTime LastLicenseRefresh { get; set; }

        /// <summary>
        /// Licensed totals (the Clm Counted values) sit beside usage counts (the Sbc UsedCount
        /// values); nothing here compares them.
        /// </summary>
        public int ClmSbcSubscriptionsCountedCheckedOut { get; set; }
        public int ClmSbcSubscriptionsCountedTotal { get; set; }
        public int ClmSitesCountedTotal { get; set; }
        public int SbcSubscriptionsUsedCount { get; set; }
        public int SbcSitesUsedCount { get; set; }

        /// <summary>
        /// The Counted and Unlimited features are separate flags, so both may be set at once.
        /// </summary>
        public bool HasSbcSubscriptionsCountedFeature { get; set; }
        public bool HasSbcSubscriptionsUnlimitedFeature { get; set; }
        public bool HasSitesCountedFeature { get; set; }
        public bool HasSitesUnlimitedFeature { get; set; }
        public bool HasLiveViewFeature { get; set; }

        /// <summary>
        /// Each service has a Requested and a CheckedOut flag, and all but FrontendApi also have an
        /// ApiCheckedOut flag.
        /// </summary>
        public bool IsComputationRequested { get; set; }
        public bool IsComputationCheckedOut { get; set; }
        public bool IsComputationApiCheckedOut { get; set; }
        public bool IsFrontendApiRequested { get; set; }
        public bool IsFrontendApiCheckedOut { get; set; }
        public bool IsRinexRequested { get; set; }
        public bool IsRinexCheckedOut { get; set; }
        public bool IsRinexApiCheckedOut { get; set; }
        public bool IsTransformationRequested { get; set; }
        public bool IsTransformationCheckedOut { get; set; }
        public bool IsTransformationApiCheckedOut { get; set; }
        public bool IsVirtualRinexRequested { get; set; }
        public bool IsVirtualRinexCheckedOut { get; set; }
        public bool IsVirtualRinexApiCheckedOut { get; set; }
    }
}
