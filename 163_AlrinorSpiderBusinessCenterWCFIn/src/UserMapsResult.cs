/*
 * Returns map setup for a user over WCF: layer data and the last Xpos position as strings, the map
 * origin as longitude, latitude and zoom, and satellite map availability.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for maps.
    /// </summary>
    [DataContract]
    public class UserMapsResult
    {
        /// <summary>
        /// The layer members are plain strings; this type does not parse or check their content.
        /// </summary>
        [DataMember]
        public string SiteMapLayers { get; set; }

        [DataMember]
        public string RealTimeLayers { get; set; }

        [DataMember]
        public string RealTimeClusterLayers { get; set; }

        [DataMember]
        public string RealTimeCellLayers { get; set; }

        [DataMember]
        public string LastXposPosition { get; set; }

        /// <summary>
        /// The origin coordinates and zoom are doubles with no range check in this type.
        /// </summary>
        [DataMember]
        public double MapOriginLong { get; set; }

        [DataMember]
        public double MapOriginLat { get; set; }

        [DataMember]
        public double MapOriginZoom { get; set; }

        /// <summary>
        /// Availability is sent as one int. The cast keeps the whole integer, so any value passes
        /// through unchanged, whether or not the enum names it.
        /// </summary>
        [DataMember]
        public int SatelliteMapAvailabilityNumeric
        {
            get { return (int)SatelliteMapAvailability; }
            set
            {
                SatelliteMapAvailability = (SatelliteMapAvailabilityFlags)value;
            }
        }

        [IgnoreDataMember]
        public SatelliteMapAvailabilityFlags SatelliteMapAvailability { get; set; }
    }
}
