namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class CodeAttributesTypeIntegerIntegerChoiceListIntegerList {
        
        private string integerListValueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string integerListValue {
            get {
                return this.integerListValueField;
            }
            set {
                this.integerListValueField = value;
            }
        }
    }
}
