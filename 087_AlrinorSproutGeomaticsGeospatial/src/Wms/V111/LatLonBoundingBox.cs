/*
 * Holds a WMS 1.1.1 layer's WGS84 extent as four string attributes, kept verbatim without parsing
 * or range checks.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    /// <summary>
    /// The WGS84 extent of a layer.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class LatLonBoundingBox
    {
        /// <summary>
        /// minx and maxx bound the x axis and miny and maxy bound the y axis. Numeric use requires
        /// parsing these strings first.
        /// </summary>
        [XmlAttribute]
        public string minx { get; set; }

        [XmlAttribute]
        public string miny { get; set; }

        [XmlAttribute]
        public string maxx { get; set; }

        [XmlAttribute]
        public string maxy { get; set; }
    }
}
