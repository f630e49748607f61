/*
 * Links one site to one cluster, holding each side both as an int id and as the full object.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ClustersXSites
    {
        [DataMember]
        public int ClusterId { get; set; }

        [DataMember]
        public Cluster Cluster { get; set; }

        [DataMember]
        public int SiteId { get; set; }

        [DataMember]
        public Site Site { get; set; }
    }
}
