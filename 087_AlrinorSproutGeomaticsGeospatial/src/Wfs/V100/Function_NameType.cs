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
    public class Function_NameType
    {
        private string nArgsField;

        private string valueField;

        [XmlAttribute]
        public string nArgs { get => nArgsField; set => nArgsField = value; }

        [XmlText]
        public string Value { get => valueField; set => valueField = value; }

        [XmlIgnore]
        public bool nArgsSpecified => !object.Equals(nArgsField, null);

        [XmlIgnore]
        public bool ValueSpecified => !object.Equals(valueField, null);
    }
}
