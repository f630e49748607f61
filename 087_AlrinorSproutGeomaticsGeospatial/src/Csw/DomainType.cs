using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A named parameter or constraint with its values (OWS 1.0).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows")]
    public class DomainType
    {
        [XmlElement("Value")]
        public string[] Value { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }
}
