/*
 * A single on/off setting for the push broker.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class PushBrokerConfiguration
    {
        [DataMember]
        public bool IsEnabled { get; set; }
    }
}
