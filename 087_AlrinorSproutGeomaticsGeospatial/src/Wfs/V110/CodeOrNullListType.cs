using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [XmlInclude(typeof(CategoryExtentType))]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CodeOrNullListType
    {
        private string codeSpaceField;

        private string[] textField;

        [XmlAttribute(DataType = "anyURI")]
        public string codeSpace
        {
            get
            {
                return codeSpaceField;
            }
            set
            {
                codeSpaceField = value;
            }
        }

        [XmlText]
        public string[] Text
        {
            get
            {
                return textField;
            }
            set
            {
                textField = value;
            }
        }

        public bool codeSpaceSpecified
        {
            get
            {
                return !object.Equals(codeSpaceField, null);
            }
        }

        public bool TextSpecified
        {
            get
            {
                return !object.Equals(textField, null);
            }
        }
    }
}
