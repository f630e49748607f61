namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class PipeFlow {
        
        private Feature[] featureField;
        
        private double flowInField;
        
        private double areaCatchmentField;
        
        private bool areaCatchmentFieldSpecified;
        
        private string descField;
        
        private double depthCriticalField;
        
        private bool depthCriticalFieldSpecified;
        
        private double hglDownField;
        
        private bool hglDownFieldSpecified;
        
        private double hglUpField;
        
        private bool hglUpFieldSpecified;
        
        private double intensityField;
        
        private bool intensityFieldSpecified;
        
        private double runoffCoeffField;
        
        private bool runoffCoeffFieldSpecified;
        
        private double slopeCriticalField;
        
        private bool slopeCriticalFieldSpecified;
        
        private double timeInletField;
        
        private bool timeInletFieldSpecified;
        
        private double velocityCriticalField;
        
        private bool velocityCriticalFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flowIn {
            get {
                return this.flowInField;
            }
            set {
                this.flowInField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double areaCatchment {
            get {
                return this.areaCatchmentField;
            }
            set {
                this.areaCatchmentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaCatchmentSpecified {
            get {
                return this.areaCatchmentFieldSpecified;
            }
            set {
                this.areaCatchmentFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double depthCritical {
            get {
                return this.depthCriticalField;
            }
            set {
                this.depthCriticalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool depthCriticalSpecified {
            get {
                return this.depthCriticalFieldSpecified;
            }
            set {
                this.depthCriticalFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hglDown {
            get {
                return this.hglDownField;
            }
            set {
                this.hglDownField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hglDownSpecified {
            get {
                return this.hglDownFieldSpecified;
            }
            set {
                this.hglDownFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hglUp {
            get {
                return this.hglUpField;
            }
            set {
                this.hglUpField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hglUpSpecified {
            get {
                return this.hglUpFieldSpecified;
            }
            set {
                this.hglUpFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double intensity {
            get {
                return this.intensityField;
            }
            set {
                this.intensityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intensitySpecified {
            get {
                return this.intensityFieldSpecified;
            }
            set {
                this.intensityFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double runoffCoeff {
            get {
                return this.runoffCoeffField;
            }
            set {
                this.runoffCoeffField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runoffCoeffSpecified {
            get {
                return this.runoffCoeffFieldSpecified;
            }
            set {
                this.runoffCoeffFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeCritical {
            get {
                return this.slopeCriticalField;
            }
            set {
                this.slopeCriticalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeCriticalSpecified {
            get {
                return this.slopeCriticalFieldSpecified;
            }
            set {
                this.slopeCriticalFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double timeInlet {
            get {
                return this.timeInletField;
            }
            set {
                this.timeInletField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeInletSpecified {
            get {
                return this.timeInletFieldSpecified;
            }
            set {
                this.timeInletFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double velocityCritical {
            get {
                return this.velocityCriticalField;
            }
            set {
                this.velocityCriticalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool velocityCriticalSpecified {
            get {
                return this.velocityCriticalFieldSpecified;
            }
            set {
                this.velocityCriticalFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }

        /// <remarks/>
        public bool flowInSpecified {
            get {
                return !object.Equals(this.flowInField, default(double));
            }
        }

        /// <remarks/>
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
    }
}
