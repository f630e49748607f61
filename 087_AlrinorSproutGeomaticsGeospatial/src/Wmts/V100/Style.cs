/*
 * Maps a WMTS style on top of DescriptionType: an OWS identifier, legend references and an
 * optional isDefault flag.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// A style of a WMTS layer.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wmts/1.0")]
    public class Style : DescriptionType
    {
        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1")]
        public CodeType Identifier { get; set; }

        [XmlElement("LegendURL")]
        public LegendURL[] LegendURL { get; set; }

        /// <summary>
        /// isDefault is written only when isDefaultSpecified is true. On reading, the serializer
        /// sets isDefaultSpecified to true when the attribute is present, so an absent attribute
        /// and an explicit false can be told apart.
        /// </summary>
        [XmlAttribute]
        public bool isDefault { get; set; }

        [XmlIgnore]
        public bool isDefaultSpecified { get; set; }
    }
}
