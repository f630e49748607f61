namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DesignCrossSectSurf {
        
        private CrossSectPnt[] crossSectPntField;
        
        private FeatureType[] featureField;
        
        private string nameField;
        
        private string descField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        private sideofRoadType sideField;
        
        private bool sideFieldSpecified;
        
        private string materialField;
        
        private bool closedAreaField;
        
        private bool closedAreaFieldSpecified;
        
        private double typicalThicknessField;
        
        private bool typicalThicknessFieldSpecified;
        
        private double typicalWidthField;
        
        private bool typicalWidthFieldSpecified;
        
        private double areaField;
        
        private bool areaFieldSpecified;
        
        private double volumeField;
        
        private bool volumeFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CrossSectPnt", Order=0)]
        public CrossSectPnt[] CrossSectPnt {
            get {
                return this.crossSectPntField;
            }
            set {
                this.crossSectPntField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public FeatureType[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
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
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sideofRoadType side {
            get {
                return this.sideField;
            }
            set {
                this.sideField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sideSpecified {
            get {
                return this.sideFieldSpecified;
            }
            set {
                this.sideFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool closedArea {
            get {
                return this.closedAreaField;
            }
            set {
                this.closedAreaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool closedAreaSpecified {
            get {
                return this.closedAreaFieldSpecified;
            }
            set {
                this.closedAreaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double typicalThickness {
            get {
                return this.typicalThicknessField;
            }
            set {
                this.typicalThicknessField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typicalThicknessSpecified {
            get {
                return this.typicalThicknessFieldSpecified;
            }
            set {
                this.typicalThicknessFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double typicalWidth {
            get {
                return this.typicalWidthField;
            }
            set {
                this.typicalWidthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typicalWidthSpecified {
            get {
                return this.typicalWidthFieldSpecified;
            }
            set {
                this.typicalWidthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaSpecified {
            get {
                return this.areaFieldSpecified;
            }
            set {
                this.areaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool volumeSpecified {
            get {
                return this.volumeFieldSpecified;
            }
            set {
                this.volumeFieldSpecified = value;
            }
        }
        
        public bool CrossSectPntSpecified {
            get {
                return !object.Equals(this.crossSectPntField, null);
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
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
        
        public bool materialSpecified {
            get {
                return !object.Equals(this.materialField, null);
            }
        }
    }
}
