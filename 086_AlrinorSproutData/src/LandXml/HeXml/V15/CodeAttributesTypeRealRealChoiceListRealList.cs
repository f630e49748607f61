namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class CodeAttributesTypeRealRealChoiceListRealList {
        
        private System.Nullable<double> realListValueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double realListValue {
            get {
                if ((this.realListValueField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.realListValueField.Value;
                }
            }
            set {
                this.realListValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realListValueSpecified {
            get {
                return this.realListValueField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.realListValueField = null;
                }
            }
        }
    }
}
