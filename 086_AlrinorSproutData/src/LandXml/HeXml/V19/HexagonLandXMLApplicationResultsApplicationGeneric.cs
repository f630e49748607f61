namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public partial class HexagonLandXMLApplicationResultsApplicationGeneric : ApplicationType {
        
        private HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult[] genericApplResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GenericApplResult", Order=0)]
        public HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult[] GenericApplResult {
            get {
                return this.genericApplResultField;
            }
            set {
                this.genericApplResultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public partial class HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult {
        
        private string nameField;
        
        private GenAppValueTypes valueTypeField;
        
        private GenAppPhysicalQuantityTypes physicalQuantityTypeField;

        private bool physicalQuantityTypeFieldSpecified;

        private string valueField;
        
        private string resultPointIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GenAppValueTypes valueType {
            get {
                return this.valueTypeField;
            }
            set {
                this.valueTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GenAppPhysicalQuantityTypes physicalQuantityType {
            get {
                return this.physicalQuantityTypeField;
            }
            set {
                this.physicalQuantityTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool physicalQuantityTypeSpecified {
            get {
                return this.physicalQuantityTypeFieldSpecified;
            }
            set {
                this.physicalQuantityTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string resultPointID {
            get {
                return this.resultPointIDField;
            }
            set {
                this.resultPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
