namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class TargetSetup {
        
        private object[] itemsField;
        
        private string idField;
        
        private double targetHeightField;
        
        private bool targetHeightFieldSpecified;
        
        private double edmTargetVertOffsetField;
        
        private bool edmTargetVertOffsetFieldSpecified;
        
        private double prismConstantField;
        
        private bool prismConstantFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight {
            get {
                return this.targetHeightField;
            }
            set {
                this.targetHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified {
            get {
                return this.targetHeightFieldSpecified;
            }
            set {
                this.targetHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double edmTargetVertOffset {
            get {
                return this.edmTargetVertOffsetField;
            }
            set {
                this.edmTargetVertOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmTargetVertOffsetSpecified {
            get {
                return this.edmTargetVertOffsetFieldSpecified;
            }
            set {
                this.edmTargetVertOffsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismConstant {
            get {
                return this.prismConstantField;
            }
            set {
                this.prismConstantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismConstantSpecified {
            get {
                return this.prismConstantFieldSpecified;
            }
            set {
                this.prismConstantFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return ((object)(this.itemsField) != null);
            }
        }
        
        public bool idSpecified {
            get {
                return ((object)(this.idField) != null);
            }
        }
    }
}
