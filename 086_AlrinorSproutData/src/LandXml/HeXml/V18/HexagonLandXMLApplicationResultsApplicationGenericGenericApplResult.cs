namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult {
        
        private string nameField;
        
        private GenAppValueTypes valueTypeField;
        
        private GenAppPhysicalQuantityTypes physicalQuantityTypeField;
        
        private bool physicalQuantityTypeFieldSpecified;
        
        private string valueField;
        
        private string resultPointIDField;
        
        [XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public GenAppValueTypes valueType {
            get {
                return this.valueTypeField;
            }
            set {
                this.valueTypeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public GenAppPhysicalQuantityTypes physicalQuantityType {
            get {
                return this.physicalQuantityTypeField;
            }
            set {
                this.physicalQuantityTypeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool physicalQuantityTypeSpecified {
            get {
                return this.physicalQuantityTypeFieldSpecified;
            }
            set {
                this.physicalQuantityTypeFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string resultPointID {
            get {
                return this.resultPointIDField;
            }
            set {
                this.resultPointIDField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string prop { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isStandard { get; set; }
    }
    
}
