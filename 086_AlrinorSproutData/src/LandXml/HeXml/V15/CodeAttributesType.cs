namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class CodeAttributesType {
        
        private object itemField;
        
        private string attributeNameField;
        
        private AttributeTypes? attributeTypeField;
        
        private CodeAttributesTypeValueType? valueTypeField;
        
        private CodeAttributesTypeValueRegion? valueRegionField;
        
        [System.Xml.Serialization.XmlElementAttribute("integer", typeof(CodeAttributesTypeInteger))]
        [System.Xml.Serialization.XmlElementAttribute("real", typeof(CodeAttributesTypeReal))]
        [System.Xml.Serialization.XmlElementAttribute("text", typeof(CodeAttributesTypeText))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeName {
            get {
                return this.attributeNameField;
            }
            set {
                this.attributeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AttributeTypes attributeType {
            get {
                if ((this.attributeTypeField.HasValue == false)) {
                    return AttributeTypes.Normal;
                }
                else {
                    return this.attributeTypeField.Value;
                }
            }
            set {
                this.attributeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attributeTypeSpecified {
            get {
                return this.attributeTypeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.attributeTypeField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CodeAttributesTypeValueType valueType {
            get {
                if ((this.valueTypeField.HasValue == false)) {
                    return CodeAttributesTypeValueType.Text;
                }
                else {
                    return this.valueTypeField.Value;
                }
            }
            set {
                this.valueTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueTypeSpecified {
            get {
                return this.valueTypeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.valueTypeField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CodeAttributesTypeValueRegion valueRegion {
            get {
                if ((this.valueRegionField.HasValue == false)) {
                    return CodeAttributesTypeValueRegion.None;
                }
                else {
                    return this.valueRegionField.Value;
                }
            }
            set {
                this.valueRegionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueRegionSpecified {
            get {
                return this.valueRegionField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.valueRegionField = null;
                }
            }
        }
    }
}
