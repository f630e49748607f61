namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class Corrections {
        
        private object[] itemsField;

        private double refractionCoefficientField;
        
        private bool refractionCoefficientFieldSpecified;
        
        private bool applyRefractionCoefficientField;

        private bool applyRefractionCoefficientFieldSpecified;
        
        private double sphericityField;

        private bool sphericityFieldSpecified;

        private double prismEccentricityField;

        private bool prismEccentricityFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double refractionCoefficient {
            get {
                return this.refractionCoefficientField;
            }
            set {
                this.refractionCoefficientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractionCoefficientSpecified {
            get {
                return this.refractionCoefficientFieldSpecified;
            }
            set {
                this.refractionCoefficientFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool applyRefractionCoefficient {
            get {
                return this.applyRefractionCoefficientField;
            }
            set {
                this.applyRefractionCoefficientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool applyRefractionCoefficientSpecified {
            get {
                return this.applyRefractionCoefficientFieldSpecified;
            }
            set {
                this.applyRefractionCoefficientFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sphericity {
            get {
                return this.sphericityField;
            }
            set {
                this.sphericityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sphericitySpecified {
            get {
                return this.sphericityFieldSpecified;
            }
            set {
                this.sphericityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismEccentricity {
            get {
                return this.prismEccentricityField;
            }
            set {
                this.prismEccentricityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismEccentricitySpecified {
            get {
                return this.prismEccentricityFieldSpecified;
            }
            set {
                this.prismEccentricityFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
