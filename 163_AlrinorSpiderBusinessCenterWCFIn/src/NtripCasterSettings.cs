/*
 * Host name and port number of an NTRIP caster. PortNo is an int and is not range-checked here.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class NtripCasterSettings
    {
        [DataMember]
        public int PortNo { get; set; }

        [DataMember]
        public string HostName { get; set; }
    }
}
