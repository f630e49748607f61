namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COGOSourceTargetPointsCommon {
        
        private string cOGOShiftRotateScaleSourcePtIDField;
        
        private System.Nullable<double> cOGOShiftRotateScaleSourcePtEastField;
        
        private System.Nullable<double> cOGOShiftRotateScaleSourcePtNorthField;
        
        private System.Nullable<double> cOGOShiftRotateScaleSourcePtHtField;
        
        private string cOGOShiftRotateScaleTargetPtIDField;
        
        private System.Nullable<double> cOGOShiftRotateScaleTargetPtEastField;
        
        private System.Nullable<double> cOGOShiftRotateScaleTargetPtNorthField;
        
        private System.Nullable<double> cOGOShiftRotateScaleTargetPtHeightField;
        
        private System.Nullable<double> cOGOShiftRotateScaleResidualEastField;
        
        private System.Nullable<double> cOGOShiftRotateScaleResidualNorthField;
        
        private System.Nullable<double> cOGOShiftRotateScaleResidualHtField;
        
        private string cOGOShiftRotateScaleMatchKindField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOShiftRotateScaleSourcePtID {
            get {
                return this.cOGOShiftRotateScaleSourcePtIDField;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSourcePtEast {
            get {
                if ((this.cOGOShiftRotateScaleSourcePtEastField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOShiftRotateScaleSourcePtEastField.Value;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSourcePtEastSpecified {
            get {
                return this.cOGOShiftRotateScaleSourcePtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleSourcePtEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSourcePtNorth {
            get {
                if ((this.cOGOShiftRotateScaleSourcePtNorthField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOShiftRotateScaleSourcePtNorthField.Value;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSourcePtNorthSpecified {
            get {
                return this.cOGOShiftRotateScaleSourcePtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleSourcePtNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSourcePtHt {
            get {
                if ((this.cOGOShiftRotateScaleSourcePtHtField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOShiftRotateScaleSourcePtHtField.Value;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSourcePtHtSpecified {
            get {
                return this.cOGOShiftRotateScaleSourcePtHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleSourcePtHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOShiftRotateScaleTargetPtID {
            get {
                return this.cOGOShiftRotateScaleTargetPtIDField;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleTargetPtEast {
            get {
                if ((this.cOGOShiftRotateScaleTargetPtEastField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOShiftRotateScaleTargetPtEastField.Value;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleTargetPtEastSpecified {
            get {
                return this.cOGOShiftRotateScaleTargetPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleTargetPtEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleTargetPtNorth {
            get {
                if ((this.cOGOShiftRotateScaleTargetPtNorthField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOShiftRotateScaleTargetPtNorthField.Value;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleTargetPtNorthSpecified {
            get {
                return this.cOGOShiftRotateScaleTargetPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleTargetPtNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleTargetPtHeight {
            get {
                if ((this.cOGOShiftRotateScaleTargetPtHeightField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOShiftRotateScaleTargetPtHeightField.Value;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleTargetPtHeightSpecified {
            get {
                return this.cOGOShiftRotateScaleTargetPtHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleTargetPtHeightField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleResidualEast {
            get {
                if ((this.cOGOShiftRotateScaleResidualEastField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOShiftRotateScaleResidualEastField.Value;
            }
            set {
                this.cOGOShiftRotateScaleResidualEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleResidualEastSpecified {
            get {
                return this.cOGOShiftRotateScaleResidualEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleResidualEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleResidualNorth {
            get {
                if ((this.cOGOShiftRotateScaleResidualNorthField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOShiftRotateScaleResidualNorthField.Value;
            }
            set {
                this.cOGOShiftRotateScaleResidualNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleResidualNorthSpecified {
            get {
                return this.cOGOShiftRotateScaleResidualNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleResidualNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleResidualHt {
            get {
                if ((this.cOGOShiftRotateScaleResidualHtField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOShiftRotateScaleResidualHtField.Value;
            }
            set {
                this.cOGOShiftRotateScaleResidualHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleResidualHtSpecified {
            get {
                return this.cOGOShiftRotateScaleResidualHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleResidualHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOShiftRotateScaleMatchKind {
            get {
                return this.cOGOShiftRotateScaleMatchKindField;
            }
            set {
                this.cOGOShiftRotateScaleMatchKindField = value;
            }
        }
    }
}
