using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [Serializable]
    [DesignerCategory("code")]
    public partial class CodeAttributesTypeIntegerIntegerChoiceListIntegerList
    {
        private string integerListValueField;

        [XmlAttribute(DataType = "integer")]
        public string integerListValue
        {
            get
            {
                return integerListValueField;
            }
            set
            {
                integerListValueField = value;
            }
        }
    }
}
