namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Parcels {
        
        private Parcel[] parcelField;
        
        private Feature[] featureField;
        
        private string descField;
        
        private string nameField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Parcel", Order=0)]
        public Parcel[] Parcel {
            get {
                return this.parcelField;
            }
            set {
                this.parcelField = value;
            }
        }
        
        public bool ParcelSpecified {
            get {
                return !object.Equals(this.parcelField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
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
        
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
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
        
        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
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
    }
}
