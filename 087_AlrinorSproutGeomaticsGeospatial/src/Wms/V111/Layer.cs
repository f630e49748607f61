/*
 * Maps a WMS 1.1.1 Layer element for XmlSerializer, and nested Layer elements are read recursively
 * into child Layer objects.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    /// <summary>
    /// A layer (and its sublayers) of a WMS 1.1.1 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Layer
    {
        [XmlElement()]
        public string Name { get; set; }

        [XmlElement()]
        public string Title { get; set; }

        [XmlElement()]
        public string Abstract { get; set; }

        /// <summary>
        /// Each repeated SRS element adds one code, unlike the single SRS string of the 1.0.7
        /// layer; the array is null if there are none.
        /// </summary>
        [XmlElement("SRS")]
        public string[] SRS { get; set; }

        [XmlElement()]
        public LatLonBoundingBox LatLonBoundingBox { get; set; }

        [XmlElement("Layer")]
        public Layer[] Layer1 { get; set; }

        [XmlAttribute]
        public LayerQueryable queryable { get; set; }
    }
}
