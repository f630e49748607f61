using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A reference of a catalogue record, with its scheme.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://purl.org/dc/terms/")]
    public class References
    {
        [XmlAttribute(DataType = "anyURI")]
        public string scheme { get; set; }

        [XmlText]
        public string Text { get; set; }
    }
}
