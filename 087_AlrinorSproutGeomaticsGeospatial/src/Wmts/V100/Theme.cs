/*
 * Maps a WMTS theme on top of DescriptionType. Themes nest recursively, and each one lists the
 * layers it groups by reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// A theme that groups layers.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wmts/1.0")]
    public class Theme : DescriptionType
    {
        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1")]
        public CodeType Identifier { get; set; }

        /// <summary>
        /// Each nested Theme child holds its own Themes array, so walking a tree of themes needs
        /// recursion.
        /// </summary>
        [XmlElement("Theme")]
        public Theme[] Themes { get; set; }

        /// <summary>
        /// LayerRef values are kept as strings and are not resolved to LayerType objects here.
        /// </summary>
        [XmlElement("LayerRef", DataType = "anyURI")]
        public string[] LayerRef { get; set; }
    }
}
