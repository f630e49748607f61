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
    public class FunctionsType
    {
        private Function_NamesType function_NamesField;

        public FunctionsType() => function_NamesField = new Function_NamesType();

        [XmlElement(Order = 0)]
        public Function_NamesType Function_Names { get => function_NamesField; set => function_NamesField = value; }

        [XmlIgnore]
        public bool Function_NamesSpecified => !object.Equals(function_NamesField, null);
    }
}
