using System;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class CodeAttributesTypeTextTextChoiceListTextList
    {

        private string textListValueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string textListValue
        {
            get
            {
                return this.textListValueField;
            }
            set
            {
                this.textListValueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Text { get; set; }
    }
}
