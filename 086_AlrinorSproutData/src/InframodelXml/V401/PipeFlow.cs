using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

// Inframodelin LandXml PipeFlow -määritelmä
namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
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
        
        [XmlElementAttribute("Feature", Order=0)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double flowIn {
            get {
                return this.flowInField;
            }
            set {
                this.flowInField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double areaCatchment {
            get {
                return this.areaCatchmentField;
            }
            set {
                this.areaCatchmentField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool areaCatchmentSpecified {
            get {
                return this.areaCatchmentFieldSpecified;
            }
            set {
                this.areaCatchmentFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double depthCritical {
            get {
                return this.depthCriticalField;
            }
            set {
                this.depthCriticalField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool depthCriticalSpecified {
            get {
                return this.depthCriticalFieldSpecified;
            }
            set {
                this.depthCriticalFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double hglDown {
            get {
                return this.hglDownField;
            }
            set {
                this.hglDownField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool hglDownSpecified {
            get {
                return this.hglDownFieldSpecified;
            }
            set {
                this.hglDownFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double hglUp {
            get {
                return this.hglUpField;
            }
            set {
                this.hglUpField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool hglUpSpecified {
            get {
                return this.hglUpFieldSpecified;
            }
            set {
                this.hglUpFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double intensity {
            get {
                return this.intensityField;
            }
            set {
                this.intensityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool intensitySpecified {
            get {
                return this.intensityFieldSpecified;
            }
            set {
                this.intensityFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double runoffCoeff {
            get {
                return this.runoffCoeffField;
            }
            set {
                this.runoffCoeffField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool runoffCoeffSpecified {
            get {
                return this.runoffCoeffFieldSpecified;
            }
            set {
                this.runoffCoeffFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double slopeCritical {
            get {
                return this.slopeCriticalField;
            }
            set {
                this.slopeCriticalField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool slopeCriticalSpecified {
            get {
                return this.slopeCriticalFieldSpecified;
            }
            set {
                this.slopeCriticalFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double timeInlet {
            get {
                return this.timeInletField;
            }
            set {
                this.timeInletField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool timeInletSpecified {
            get {
                return this.timeInletFieldSpecified;
            }
            set {
                this.timeInletFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double velocityCritical {
            get {
                return this.velocityCriticalField;
            }
            set {
                this.velocityCriticalField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool velocityCriticalSpecified {
            get {
                return this.velocityCriticalFieldSpecified;
            }
            set {
                this.velocityCriticalFieldSpecified = value;
            }
        }
        
        public bool FeatureSpecified {
            get {
                return this.featureField != null;
            }
        }
        
        public bool flowInSpecified {
            get {
                return !object.Equals(this.flowInField, null);
            }
        }
        
        public bool descSpecified {
            get {
                return this.descField != null;
            }
        }
    }
}
