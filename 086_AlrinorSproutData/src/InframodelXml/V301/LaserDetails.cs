namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class LaserDetails {
        
        private object[] itemsField;
        
        private string idField;
        
        private double laserVertOffsetField;
        
        private bool laserVertOffsetFieldSpecified;
        
        private string manufacturerField;
        
        private string modelField;
        
        private string serialNumberField;
        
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
        public double laserVertOffset {
            get {
                return this.laserVertOffsetField;
            }
            set {
                this.laserVertOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laserVertOffsetSpecified {
            get {
                return this.laserVertOffsetFieldSpecified;
            }
            set {
                this.laserVertOffsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !((object)(this.itemsField) == null);
            }
        }

        public bool idSpecified {
            get {
                return !((object)(this.idField) == null);
            }
        }
        
        public bool manufacturerSpecified {
            get {
                return !((object)(this.manufacturerField) == null);
            }
        }
        
        public bool modelSpecified {
            get {
                return !((object)(this.modelField) == null);
            }
        }
        
        public bool serialNumberSpecified {
            get {
                return !((object)(this.serialNumberField) == null);
            }
        }
    }
}
