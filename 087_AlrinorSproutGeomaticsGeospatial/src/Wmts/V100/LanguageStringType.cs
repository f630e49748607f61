/*
 * Maps an OWS 1.1 text element to its content and its xml:lang language.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// A text in a language (OWS 1.1).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class LanguageStringType
    {
        /// <summary>
        /// The xml namespace turns this into the reserved xml:lang attribute; it stays null when
        /// absent.
        /// </summary>
        [XmlAttribute(Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string lang { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
