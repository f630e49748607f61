/*
 * Holds one abstract text together with its language, taken from the xml:lang attribute and the
 * element's text content.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// An abstract in a language (WFS 2.0).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wfs/2.0")]
    public class Abstract
    {
        [XmlAttribute(Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string lang { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
