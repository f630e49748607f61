namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class CorrectionsFeature : InframodelAbstractFeatureType {
        
        private CorrectionsFeatureProperty[] propertyField;
        
        private DocFileRef[] docFileRefField;
        
        private Feature[] featureField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Property", Order=0)]
        public CorrectionsFeatureProperty[] Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=1)]
        public DocFileRef[] DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        public bool PropertySpecified {
            get {
                return !object.Equals(this.propertyField, null);
            }
        }
        
        /// <remarks/>
        public bool DocFileRefSpecified {
            get {
                return !object.Equals(this.docFileRefField, null);
            }
        }
        
        /// <remarks/>
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class CorrectionsFeatureProperty {
        
        private InframodelSurveyCorrectionsFeatureLabelType labelField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InframodelSurveyCorrectionsFeatureLabelType label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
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
        
        /// <remarks/>
        public bool labelSpecified {
            get {
                return !object.Equals(this.labelField, null);
            }
        }
        
        /// <remarks/>
        public bool valueSpecified {
            get {
                return !object.Equals(this.valueField, null);
            }
        }
    }
}
