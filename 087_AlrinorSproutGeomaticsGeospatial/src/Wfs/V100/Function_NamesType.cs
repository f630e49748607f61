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
    public class Function_NamesType
    {
        private Function_NameType[] function_NameField;

        [XmlElement("Function_Name", Order = 0)]
        public Function_NameType[] Function_Name { get => function_NameField; set => function_NameField = value; }

        [XmlIgnore]
        public bool Function_NameSpecified => !object.Equals(function_NameField, null);
    }
}
