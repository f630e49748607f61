/*
 * Status change for one site. The site id and site-server id are unsigned, so neither can be
 * negative; a host name and a fixed flag complete it.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class LiveViewSiteStatusUpdateInfo
    {
        [DataMember]
        public uint SiteId { get; set; }

        [DataMember]
        public uint SiteServerId { get; set; }

        [DataMember]
        public string NetworkServerHostName { get; set; }

        [DataMember]
        public bool IsFixed { get; set; }
    }
}
