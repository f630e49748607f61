namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    public class AlignmentCoordGeom {
        
        private object[] itemsField;
        
        private FeatureType[] featureField;
        
        private string descField;
        
        private string nameField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        private string oIDField;

        [System.Xml.Serialization.XmlElementAttribute("Spiral", typeof(Spiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve", typeof(Curve), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Line", typeof(AlignmentCoordGeomLine), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("IrregularLine", typeof(IrregularLine), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Chain", typeof(Chain), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public FeatureType[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }

        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }

        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }

        public bool oIDSpecified {
            get {
                return !object.Equals(this.oIDField, null);
            }
        }
    }
}
