using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [Serializable]
    public class CodeAttributesTypeIntegerIntegerChoiceList
    {
        private CodeAttributesTypeIntegerIntegerChoiceListIntegerList[] integerListField;

        [XmlElement("integerList", Order = 0)]
        public CodeAttributesTypeIntegerIntegerChoiceListIntegerList[] integerList
        {
            get
            {
                return integerListField;
            }
            set
            {
                integerListField = value;
            }
        }
    }
}
