/*
 * Carries central server settings: whether service packages reached the shop, and its time zone
 * under both IANA and Windows names.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class CentralServerConfig
    {
        [DataMember]
        public bool HasPublishedServicePackagesToShop { get; set; }

        [DataMember]
        public string IanaTimeZoneName { get; set; }

        [DataMember]
        public string WindowsTimeZoneId { get; set; }
    }
}
