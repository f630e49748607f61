/*
 * Data contract of four flags. They report whether external server connections are configured and
 * accessible, and whether each of two named servers is connected; all are false by default.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ExternalSourceConnStatus
    {
        [DataMember]
        public bool ExternalServerConnectionsConfigured { get; set; }

        [DataMember]
        public bool ExternalServerConnectionsAccessible { get; set; }

        [DataMember]
        public bool IsXposServerConnected { get; set; }

        [DataMember]
        public bool IsSpiderServerConnected { get; set; }
    }
}
