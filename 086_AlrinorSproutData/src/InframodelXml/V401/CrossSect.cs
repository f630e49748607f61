namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class CrossSect {
        
        private CrossSectSurf[] crossSectSurfField;
        
        private DesignCrossSectSurf[] designCrossSectSurfField;
        
        private CrossSectFeature[] featureField;
        
        private double staField;
        
        private string nameField;
        
        private string descField;
        
        private double angleSkewField;
        
        private bool angleSkewFieldSpecified;
        
        private double areaCutField;
        
        private bool areaCutFieldSpecified;
        
        private double areaFillField;
        
        private bool areaFillFieldSpecified;
        
        private double centroidCutField;
        
        private bool centroidCutFieldSpecified;
        
        private double centroidFillField;
        
        private bool centroidFillFieldSpecified;
        
        private string sectTypeField;
        
        private double volumeCutField;
        
        private bool volumeCutFieldSpecified;
        
        private double volumeFillField;
        
        private bool volumeFillFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("CrossSectSurf", Order=0)]
        public CrossSectSurf[] CrossSectSurf {
            get {
                return this.crossSectSurfField;
            }
            set {
                this.crossSectSurfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DesignCrossSectSurf", Order=1)]
        public DesignCrossSectSurf[] DesignCrossSectSurf {
            get {
                return this.designCrossSectSurfField;
            }
            set {
                this.designCrossSectSurfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public CrossSectFeature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sta {
            get {
                return this.staField;
            }
            set {
                this.staField = value;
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
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double angleSkew {
            get {
                return this.angleSkewField;
            }
            set {
                this.angleSkewField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angleSkewSpecified {
            get {
                return this.angleSkewFieldSpecified;
            }
            set {
                this.angleSkewFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double areaCut {
            get {
                return this.areaCutField;
            }
            set {
                this.areaCutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaCutSpecified {
            get {
                return this.areaCutFieldSpecified;
            }
            set {
                this.areaCutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double areaFill {
            get {
                return this.areaFillField;
            }
            set {
                this.areaFillField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaFillSpecified {
            get {
                return this.areaFillFieldSpecified;
            }
            set {
                this.areaFillFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centroidCut {
            get {
                return this.centroidCutField;
            }
            set {
                this.centroidCutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool centroidCutSpecified {
            get {
                return this.centroidCutFieldSpecified;
            }
            set {
                this.centroidCutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centroidFill {
            get {
                return this.centroidFillField;
            }
            set {
                this.centroidFillField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool centroidFillSpecified {
            get {
                return this.centroidFillFieldSpecified;
            }
            set {
                this.centroidFillFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sectType {
            get {
                return this.sectTypeField;
            }
            set {
                this.sectTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double volumeCut {
            get {
                return this.volumeCutField;
            }
            set {
                this.volumeCutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool volumeCutSpecified {
            get {
                return this.volumeCutFieldSpecified;
            }
            set {
                this.volumeCutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double volumeFill {
            get {
                return this.volumeFillField;
            }
            set {
                this.volumeFillField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool volumeFillSpecified {
            get {
                return this.volumeFillFieldSpecified;
            }
            set {
                this.volumeFillFieldSpecified = value;
            }
        }
        
        public bool CrossSectSurfSpecified {
            get {
                return !object.Equals(this.crossSectSurfField, null);
            }
        }
        
        public bool DesignCrossSectSurfSpecified {
            get {
                return !object.Equals(this.designCrossSectSurfField, null);
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
        
        public bool staSpecified {
            get {
                return !object.Equals(this.staField, null);
            }
        }
        
        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
        
        public bool sectTypeSpecified {
            get {
                return !object.Equals(this.sectTypeField, null);
            }
        }
    }
}
