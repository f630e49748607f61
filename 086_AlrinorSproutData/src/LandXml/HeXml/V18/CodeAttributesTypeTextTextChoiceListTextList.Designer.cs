namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CodeAttributesTypeTextTextChoiceListTextList {
        
        private string textListValueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string textListValue {
            get {
                return this.textListValueField;
            }
            set {
                this.textListValueField = value;
            }
        }
    }
}
