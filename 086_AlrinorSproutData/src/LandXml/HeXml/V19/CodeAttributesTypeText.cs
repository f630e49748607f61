using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    public partial class CodeAttributesTypeText
    {
        private CodeAttributesTypeTextTextChoiceList itemField;

        private string textDefaultValueField;

        [XmlElement("textChoiceList", Order = 0)]
        public CodeAttributesTypeTextTextChoiceList Item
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

        [XmlAttribute]
        public string textDefaultValue
        {
            get
            {
                return textDefaultValueField;
            }
            set
            {
                textDefaultValueField = value;
            }
        }
    }
}
