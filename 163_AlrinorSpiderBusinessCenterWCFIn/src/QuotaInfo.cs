/*
 * Total and remaining epoch counts as longs, plus a flag for whether a last request is allowed.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class QuotaInfo
    {
        [DataMember]
        public long TotalEpochs { get; set; }

        [DataMember]
        public long RemainingEpochs { get; set; }

        [DataMember]
        public bool AllowLastRequest { get; set; }
    }
}
