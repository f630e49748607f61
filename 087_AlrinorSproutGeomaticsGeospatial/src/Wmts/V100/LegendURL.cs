/*
 * Maps a WMTS style's legend reference: a format attribute and an xlink:href address.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// The legend of a style.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wmts/1.0")]
    public class LegendURL
    {
        /// <summary>
        /// format is an unqualified attribute, while href must carry the xlink namespace.
        /// </summary>
        [XmlAttribute]
        public string format { get; set; }

        [XmlAttribute(Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href { get; set; }
    }
}
