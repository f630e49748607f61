/*
 * A feature entry with usage numbers: in use, available and an unlimited flag. IsCounted is a
 * plain settable value that starts false, not one fixed to true.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ClmLicenseFeatureCounted : ClmLicenseFeatureBase
    {
        [DataMember]
        public int NumberInUse { get; set; }

        [DataMember]
        public int NumberAvailable { get; set; }

        [DataMember]
        public bool IsUnlimited { get; set; }

        [DataMember]
        public override bool IsCounted { get; set; }
    }
}
