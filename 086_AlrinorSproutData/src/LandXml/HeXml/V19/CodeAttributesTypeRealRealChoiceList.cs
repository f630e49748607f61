using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    public class CodeAttributesTypeRealRealChoiceList
    {
        private CodeAttributesTypeRealRealChoiceListRealList[] realListField;

        [XmlElement("realList", Order = 0)]
        public CodeAttributesTypeRealRealChoiceListRealList[] realList
        {
            get
            {
                return realListField;
            }
            set
            {
                realListField = value;
            }
        }
    }
}
