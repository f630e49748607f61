/*
 * A feature entry without usage counts that adds a usage message; its IsCounted is settable and
 * starts false.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ClmLicenseFeatureNotCounted : ClmLicenseFeatureBase
    {
        [DataMember]
        public override bool IsCounted { get; set; }

        [DataMember]
        public string FeatureUsageMessage { get; set; }
    }
}
