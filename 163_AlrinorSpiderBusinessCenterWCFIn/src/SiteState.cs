/*
 * Holds the sensor and raw-data activity state shared by sites. Each enum goes over the wire as a
 * plain int through a Numeric wrapper, while the enum property itself is ignored by the
 * serializer. KnownType(Site) lets a Site travel where SiteState is declared.
 */
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    [KnownType(typeof(Site))]
    public class SiteState
    {
        [DataMember]
        public SiteUniqueId SiteUniqueId { get; set; }

        /// <summary>
        /// The casts do not check that the value is defined, so any int, including combined bits,
        /// round-trips unchanged.
        /// </summary>
        [DataMember]
        public int SiteSensorStateNumeric
        {
            get { return (int)SiteSensorState; }
            set { SiteSensorState = (SiteSensorStateFlags) value; }
        }

        [IgnoreDataMember]
        public SiteSensorStateFlags SiteSensorState { get; set; }

        [DataMember]
        public int RawDataStatusComActivityNumeric
        {
            get { return (int)RawDataStatusComActivity; }
            set { RawDataStatusComActivity = (RawDataStatusComActivity)value; }
        }

        [IgnoreDataMember]
        public RawDataStatusComActivity RawDataStatusComActivity { get; set; }
    }

    [DataContract]
    public class SiteUniqueId
    {
        [DataMember]
        public int SiteIdBackingField { get; set; }

        [DataMember]
        public int SiteId { get; set; }

        [DataMember]
        public string SiteServerHostName { get; set; }
    }
}
