using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    public class CodeAttributesTypeTextTextChoiceList
    {
        private CodeAttributesTypeTextTextChoiceListTextList[] textListField;

        [XmlElement("textList", Order = 0)]
        public CodeAttributesTypeTextTextChoiceListTextList[] textList
        {
            get
            {
                return textListField;
            }
            set
            {
                textListField = value;
            }
        }
    }
}
