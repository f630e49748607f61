/*
 * Fault payload with a code, a reason and an object Detail; the KnownType attributes let Detail
 * hold a string or a Dictionary<string, string[]> when serialized.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    [KnownType(typeof(Dictionary<string, string[]>))]
    [KnownType(typeof(string))]
    public class SbcFaultData
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public object Detail { get; set; }
    }
}
