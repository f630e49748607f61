namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(CorrectionsFeature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double refractionCoefficient {
            get {
                return this.refractionCoefficientField;
            }
            set {
                this.refractionCoefficientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractionCoefficientSpecified {
            get {
                return this.refractionCoefficientFieldSpecified;
            }
            set {
                this.refractionCoefficientFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool applyRefractionCoefficient {
            get {
                return this.applyRefractionCoefficientField;
            }
            set {
                this.applyRefractionCoefficientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool applyRefractionCoefficientSpecified {
            get {
                return this.applyRefractionCoefficientFieldSpecified;
            }
            set {
                this.applyRefractionCoefficientFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sphericity {
            get {
                return this.sphericityField;
            }
            set {
                this.sphericityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sphericitySpecified {
            get {
                return this.sphericityFieldSpecified;
            }
            set {
                this.sphericityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismEccentricity {
            get {
                return this.prismEccentricityField;
            }
            set {
                this.prismEccentricityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismEccentricitySpecified {
            get {
                return this.prismEccentricityFieldSpecified;
            }
            set {
                this.prismEccentricityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
