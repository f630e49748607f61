/*
 * Maps a WMS 1.3.0 Layer element in the WMS namespace for XmlSerializer, and nested Layer elements
 * are read recursively into child Layer objects.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    /// <summary>
    /// A layer (and its sublayers) of a WMS 1.3.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    public class Layer
    {
        [XmlElement()]
        public string Name { get; set; }

        [XmlElement()]
        public string Title { get; set; }

        [XmlElement()]
        public string Abstract { get; set; }

        /// <summary>
        /// Each repeated CRS element adds one code (they are SRS in the 1.0.7 and 1.1.1 layers);
        /// the array is null if there are none.
        /// </summary>
        [XmlElement("CRS")]
        public string[] CRS { get; set; }

        [XmlElement()]
        public EX_GeographicBoundingBox EX_GeographicBoundingBox { get; set; }

        [XmlElement("Style")]
        public Style[] Style { get; set; }

        [XmlElement("Layer")]
        public Layer[] Layer1 { get; set; }

        /// <summary>
        /// Read as an XML boolean, so "1" or "true" give true; if the attribute is absent, false
        /// stays.
        /// </summary>
        [XmlAttribute]
        public bool queryable { get; set; }
    }
}
