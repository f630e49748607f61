/*
 * Gathers license status for display: server info, expiry and grace period values, check
 * timestamps, subscription counts and a polymorphic list of features. Dates and periods are held
 * as strings, not as date types.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ClmInfoVM
    {
        /// <summary>
        /// A const is static, so it is not part of the serialized contract; callers read it
        /// directly from the type.
        /// </summary>
        public const string LanguageCode = "not_translated";

        [DataMember]
        public string LicenseServerInfo { get; set; }

        [DataMember]
        public string LicenseServerMessage { get; set; }

        [DataMember]
        public string MaintenanceExpirationDate { get; set; }

        [DataMember]
        public string MaintenanceMessage { get; set; }

        [DataMember]
        public string LicenseExpirationDate { get; set; }

        [DataMember]
        public string LicenseTypeLabel { get; set; }

        [DataMember]
        public int LicenseTypeNumeric { get { return (int)LicenseType; } set { LicenseType = (ClmLicenseType)value; } }
        
        [IgnoreDataMember]
        public ClmLicenseType LicenseType { get; set; }

        /// <summary>
        /// LicenseStatus and LicenseStatusIgnoreStartup use the same enum but are set separately,
        /// so they may differ. Each travels as its unchecked int cast.
        /// </summary>
        [DataMember]
        public int LicenseStatusNumeric { get { return (int)LicenseStatus; } set { LicenseStatus = (SbcClmLicenseStatus)value; } }

        [IgnoreDataMember]
        public SbcClmLicenseStatus LicenseStatus { get; set; }

        [DataMember]
        public string LicenseStatusLabel { get; set; }

        [DataMember]
        public int LicenseStatusIgnoreStartupNumeric { get { return (int)LicenseStatusIgnoreStartup; } set { LicenseStatusIgnoreStartup = (SbcClmLicenseStatus)value; } }

        [IgnoreDataMember]
        public SbcClmLicenseStatus LicenseStatusIgnoreStartup { get; set; }

        [DataMember]
        public string ReleaseDate { get; set; }

        [DataMember]
        public string GracePeriodBegin { get; set; }

        [DataMember]
        public string GracePeriodRemaining { get; set; }

        [DataMember]
        public string GracePeriodStatus { get; set; }

        [DataMember]
        public string LicenseSDKVersion { get; set; }

        [DataMember]
        public string NextValidityCheck { get; set; }

        [DataMember]
        public string LastLicenseRefresh { get; set; }

        /// <summary>
        /// These are two separate counts; nothing here enforces that CheckedOut stays at or below
        /// Total.
        /// </summary>
        [DataMember]
        public int ClmSbcSubscriptionsCountedCheckedOut { get; set; }

        [DataMember]
        public int ClmSbcSubscriptionsCountedTotal { get; set; }
        
        [DataMember]
        public string SbcVersion { get; set; }

        /// <summary>
        /// Items may be ClmLicenseFeatureCounted or ClmLicenseFeatureNotCounted; the base class's
        /// KnownType attributes let the serializer rebuild the right subclass for each item.
        /// </summary>
        [DataMember]
        public IList<ClmLicenseFeatureBase> Features { get; set; }
    }
}
