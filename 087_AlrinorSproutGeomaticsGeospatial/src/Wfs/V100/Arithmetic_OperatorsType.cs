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
    public class Arithmetic_OperatorsType
    {
        private object[] itemsField;

        [XmlElement("Simple_Arithmetic", typeof(Simple_Arithmetic), Order = 0)]
        [XmlElement("Functions", typeof(FunctionsType), Order = 0)]
        public object[] Items
        {
            get => itemsField;
            set => itemsField = value;
        }

        [XmlIgnore]
        public bool ItemsSpecified => !object.Equals(itemsField, null);
    }
}
