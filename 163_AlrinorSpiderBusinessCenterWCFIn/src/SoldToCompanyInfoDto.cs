/*
 * Pairs a Company with its dealer name and a flag telling whether that company is in use.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SoldToCompanyInfoDto
    {
        [DataMember]
        public Company Company { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public bool IsInUse { get; set; }
    }
}
