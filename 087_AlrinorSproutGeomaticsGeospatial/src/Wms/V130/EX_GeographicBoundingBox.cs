/*
 * Maps a WMS 1.3.0 layer's WGS84 extent as four child elements in the wms namespace.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    /// <summary>
    /// The WGS84 extent of a layer.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    public class EX_GeographicBoundingBox
    {
        /// <summary>
        /// Unlike LatLonBoundingBox, these are doubles parsed by the serializer, so malformed text
        /// makes deserialization fail, while an absent element leaves 0.
        /// </summary>
        [XmlElement()]
        public double westBoundLongitude { get; set; }

        [XmlElement()]
        public double eastBoundLongitude { get; set; }

        /// <summary>
        /// Latitudes are listed after both longitudes, so the property order here is west, east,
        /// south, north.
        /// </summary>
        [XmlElement()]
        public double southBoundLatitude { get; set; }

        [XmlElement()]
        public double northBoundLatitude { get; set; }
    }
}
