/*
 * Defines the shared shape of a license feature entry (name, counted flag and computed status) for
 * its two concrete subclasses.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Without these KnownType entries, the DataContractSerializer would reject a subclass instance
    /// held in a member typed as ClmLicenseFeatureBase.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ClmLicenseFeatureNotCounted))]
    [KnownType(typeof(ClmLicenseFeatureCounted))]
    public abstract class ClmLicenseFeatureBase
    {
        [DataMember]
        public string Feature { get; set; }

        [DataMember]
        public abstract bool IsCounted { get; set; }

        [DataMember]
        public string ComputedStatusMessage { get; set; }

        [DataMember]
        public int ComputedStatusNumeric { get { return (int)ComputedStatus; } set { ComputedStatus = (ClmLicenseFeatureStatus)value; } }

        [IgnoreDataMember]
        public ClmLicenseFeatureStatus ComputedStatus { get; set; }
    }
}
