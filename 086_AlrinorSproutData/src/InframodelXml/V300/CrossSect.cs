namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System.Xml.Serialization;

    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CrossSectSurf", Order=0)]
        public CrossSectSurf[] CrossSectSurf {
            get {
                return this.crossSectSurfField;
            }
            set {
                this.crossSectSurfField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DesignCrossSectSurf", Order=1)]
        public DesignCrossSectSurf[] DesignCrossSectSurf {
            get {
                return this.designCrossSectSurfField;
            }
            set {
                this.designCrossSectSurfField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public CrossSectFeature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sta {
            get {
                return this.staField;
            }
            set {
                this.staField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        public double angleSkew {
            get {
                return this.angleSkewField;
            }
            set {
                this.angleSkewField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angleSkewSpecified {
            get {
                return this.angleSkewFieldSpecified;
            }
            set {
                this.angleSkewFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double areaCut {
            get {
                return this.areaCutField;
            }
            set {
                this.areaCutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaCutSpecified {
            get {
                return this.areaCutFieldSpecified;
            }
            set {
                this.areaCutFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double areaFill {
            get {
                return this.areaFillField;
            }
            set {
                this.areaFillField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaFillSpecified {
            get {
                return this.areaFillFieldSpecified;
            }
            set {
                this.areaFillFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centroidCut {
            get {
                return this.centroidCutField;
            }
            set {
                this.centroidCutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool centroidCutSpecified {
            get {
                return this.centroidCutFieldSpecified;
            }
            set {
                this.centroidCutFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centroidFill {
            get {
                return this.centroidFillField;
            }
            set {
                this.centroidFillField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool centroidFillSpecified {
            get {
                return this.centroidFillFieldSpecified;
            }
            set {
                this.centroidFillFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sectType {
            get {
                return this.sectTypeField;
            }
            set {
                this.sectTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double volumeCut {
            get {
                return this.volumeCutField;
            }
            set {
                this.volumeCutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool volumeCutSpecified {
            get {
                return this.volumeCutFieldSpecified;
            }
            set {
                this.volumeCutFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double volumeFill {
            get {
                return this.volumeFillField;
            }
            set {
                this.volumeFillField = value;
            }
        }

        /// <remarks/>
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
                return true;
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
