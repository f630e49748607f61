/*
 * Network server record with an id, unique id, password, Version and IP address. Every property is
 * a DataMember, so the password is serialized along with the rest.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class NetworkServer
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string UniqueId { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public Version Version { get; set; }

        [DataMember]
        public string IpAddress { get; set; }
    }
}
