namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class CodeAttributesTypeRealRealRange {
        
        private System.Nullable<double> realRangeFromField;
        
        private System.Nullable<double> realRangeToField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double realRangeFrom {
            get {
                if ((this.realRangeFromField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.realRangeFromField.Value;
                }
            }
            set {
                this.realRangeFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realRangeFromSpecified {
            get {
                return this.realRangeFromField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.realRangeFromField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double realRangeTo {
            get {
                if ((this.realRangeToField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.realRangeToField.Value;
                }
            }
            set {
                this.realRangeToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realRangeToSpecified {
            get {
                return this.realRangeToField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.realRangeToField = null;
                }
            }
        }
    }
}
