namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class CodeAttributesTypeReal {
        
        private object itemField;
        
        private System.Nullable<double> realDefaultValueField;
        
        [System.Xml.Serialization.XmlElementAttribute("realChoiceList", typeof(CodeAttributesTypeRealRealChoiceList))]
        [System.Xml.Serialization.XmlElementAttribute("realRange", typeof(CodeAttributesTypeRealRealRange))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double realDefaultValue {
            get {
                if ((this.realDefaultValueField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.realDefaultValueField.Value;
                }
            }
            set {
                this.realDefaultValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realDefaultValueSpecified {
            get {
                return this.realDefaultValueField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.realDefaultValueField = null;
                }
            }
        }
    }
}
