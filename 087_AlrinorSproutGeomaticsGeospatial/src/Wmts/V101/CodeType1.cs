using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1", TypeName = "CodeType")]
    public class CodeType1
    {
        private string codeSpaceField;

        private string valueField;

        [XmlAttribute(DataType = "anyURI")]
        public string codeSpace
        {
            get { return this.codeSpaceField; }
            set { this.codeSpaceField = value; }
        }

        [XmlText]
        public string Value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }
}
