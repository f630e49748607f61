using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DesignerCategory("code")]
    [Serializable]
    public class CodeAttributesTypeIntegerIntegerRange
    {
        private string integerRangeFromField;

        private string integerRangeToField;

        [XmlAttribute(DataType = "integer")]
        public string integerRangeFrom
        {
            get
            {
                return integerRangeFromField;
            }
            set
            {
                integerRangeFromField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string integerRangeTo
        {
            get
            {
                return integerRangeToField;
            }
            set
            {
                integerRangeToField = value;
            }
        }
    }
}
