/*
 * Pairing request that carries a unique id, a password and a Version. These are three of
 * NetworkServer's fields; it has no Id or IpAddress.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class NetworkServerPairingRequest
    {
        [DataMember]
        public string UniqueId { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public Version Version { get; set; }
    }
}
