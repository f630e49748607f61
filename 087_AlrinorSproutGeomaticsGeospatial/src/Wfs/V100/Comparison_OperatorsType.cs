using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class Comparison_OperatorsType
    {
        private object[] itemsField;

        [XmlElement("Between", typeof(Between), Order = 0)]
        [XmlElement("Like", typeof(Like), Order = 0)]
        [XmlElement("Simple_Comparisons", typeof(Simple_Comparisons), Order = 0)]
        [XmlElement("NullCheck", typeof(NullCheck), Order = 0)]
        public object[] Items { get => itemsField; set => itemsField = value; }

        [XmlIgnore]
        public bool ItemsSpecified => !object.Equals(itemsField, null);
    }
}
