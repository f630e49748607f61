namespace Alrinor.Sprout.Data.LandXml.HeXml.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation {
        
        private string targetPntRefField;
        
        private string tpsCorrectionRefField;
        
        private System.Nullable<bool> meanFaceField;
        
        private System.Nullable<EDMType> edmKindField;
        
        private System.Nullable<EDMMode> edmModeField;
        
        private System.Nullable<ATRMode> atrModeField;
        
        private string reflectorNameField;
        
        private System.Nullable<double> reflectorConstantField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPntRef {
            get {
                return this.targetPntRefField;
            }
            set {
                this.targetPntRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string tpsCorrectionRef {
            get {
                return this.tpsCorrectionRefField;
            }
            set {
                this.tpsCorrectionRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool meanFace {
            get {
                if ((this.meanFaceField.HasValue == false)) {
                    return false;
                }
                return this.meanFaceField.Value;
            }
            set {
                this.meanFaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanFaceSpecified {
            get {
                return this.meanFaceField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.meanFaceField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType edmKind {
            get {
                if ((this.edmKindField.HasValue == false)) {
                    return EDMType.reflector;
                }
                return this.edmKindField.Value;
            }
            set {
                this.edmKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmKindSpecified {
            get {
                return this.edmKindField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.edmKindField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMMode edmMode {
            get {
                if ((this.edmModeField.HasValue == false)) {
                    return EDMMode.standard;
                }
                return this.edmModeField.Value;
            }
            set {
                this.edmModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmModeSpecified {
            get {
                return this.edmModeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.edmModeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ATRMode atrMode {
            get {
                if ((this.atrModeField.HasValue == false)) {
                    return ATRMode.ATRon;
                }
                return this.atrModeField.Value;
            }
            set {
                this.atrModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atrModeSpecified {
            get {
                return this.atrModeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.atrModeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reflectorName {
            get {
                return this.reflectorNameField;
            }
            set {
                this.reflectorNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double reflectorConstant {
            get {
                if ((this.reflectorConstantField.HasValue == false)) {
                    return 0D;
                }
                return this.reflectorConstantField.Value;
            }
            set {
                this.reflectorConstantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reflectorConstantSpecified {
            get {
                return this.reflectorConstantField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.reflectorConstantField = null;
                }
            }
        }
    }
}
