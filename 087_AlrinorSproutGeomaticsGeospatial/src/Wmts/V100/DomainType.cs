using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// A named parameter or constraint with its allowed values (OWS 1.1).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class DomainType
    {
        [XmlArrayItem("Value", typeof(ValueType), IsNullable = false)]
        public object[] AllowedValues { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }
}
