using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [Serializable]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    public partial class CodeAttributesTypeInteger
    {
        private object itemField;

        private string integerDefaultValueField;

        [XmlElement("integerRange", typeof(CodeAttributesTypeIntegerIntegerRange), Order = 0)]
        [XmlElement("integerChoiceList", typeof(CodeAttributesTypeIntegerIntegerChoiceList), Order = 0)]
        public object Item
        {
            get
            {
                return itemField;
            }
            set
            {
                itemField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string integerDefaultValue
        {
            get
            {
                return integerDefaultValueField;
            }
            set
            {
                integerDefaultValueField = value;
            }
        }
    }
}
