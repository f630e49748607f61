/*
 * A fixed-site percentage with lower and upper threshold values, all doubles. The class does not
 * enforce any order between them.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class LiveViewSiteStatusInfo
    {
        [DataMember]
        public double FixedSitePercentage { get; set; }

        [DataMember]
        public double FixedSitesLowerboundThreshold { get; set; }

        [DataMember]
        public double FixedSitesUpperboundThreshold { get; set; }
    }
}
