namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HexagonLandXMLPointPointQuality {
        private double? qxxField;
        
        private double? qxyField;
        
        private double? qxzField;
        
        private double? qyyField;
        
        private double? qyzField;
        
        private double? qzzField;
        
        private double? cQ3DField;
        
        private double? cQPosField;
        
        private double? cQHeightField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qxx {
            get {
                return this.qxxField.HasValue ? this.qxxField.Value : 0d;
            }
            set {
                this.qxxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QxxSpecified {
            get {
                return this.qxxField.HasValue;
            }
            set {
                if (!value) {
                    this.qxxField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qxy {
            get {
                return this.qxyField.HasValue ? this.qxyField.Value : 0d;
            }
            set {
                this.qxyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QxySpecified {
            get {
                return this.qxyField.HasValue;
            }
            set {
                if (!value) {
                    this.qxyField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qxz {
            get {
                return this.qxzField.HasValue ? this.qxzField.Value : 0d;
            }
            set {
                this.qxzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QxzSpecified {
            get {
                return this.qxzField.HasValue;
            }
            set {
                if (!value) {
                    this.qxzField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qyy {
            get {
                return this.qyyField.HasValue ? this.qyyField.Value : 0d;
            }
            set {
                this.qyyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QyySpecified {
            get {
                return this.qyyField.HasValue;
            }
            set {
                if (!value) {
                    this.qyyField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qyz {
            get {
                return this.qyzField.HasValue ? this.qyzField.Value : 0d;
            }
            set {
                this.qyzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QyzSpecified {
            get {
                return this.qyzField.HasValue;
            }
            set {
                if (!value) {
                    this.qyzField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qzz {
            get {
                return this.qzzField.HasValue ? this.qzzField.Value : 0d;
            }
            set {
                this.qzzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QzzSpecified {
            get {
                return this.qzzField.HasValue;
            }
            set {
                if (!value) {
                    this.qzzField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQ3D {
            get {
                return this.cQ3DField.HasValue ? this.cQ3DField.Value : 0d;
            }
            set {
                this.cQ3DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQ3DSpecified {
            get {
                return this.cQ3DField.HasValue;
            }
            set {
                if (!value) {
                    this.cQ3DField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQPos {
            get {
                return this.cQPosField.HasValue ? this.cQPosField.Value : 0d;
            }
            set {
                this.cQPosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQPosSpecified {
            get {
                return this.cQPosField.HasValue;
            }
            set {
                if (!value) {
                    this.cQPosField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQHeight {
            get {
                return this.cQHeightField.HasValue ? this.cQHeightField.Value : 0d;
            }
            set {
                this.cQHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQHeightSpecified {
            get {
                return this.cQHeightField.HasValue;
            }
            set {
                if (!value) {
                    this.cQHeightField = null;
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HexagonLandXMLSurvey {
        private HexagonLandXMLSurveyTPSCorrection[] tPSCorrectionField;
        
        private HexagonLandXMLSurveyInstrumentSetup[] instrumentSetupField;
        
        private HexagonLandXMLSurveyGPSSetup[] gPSSetupField;
        
        private HexagonLandXMLSurveyTPSCalibration[] tPSCalibrationField;
        
        private string nameField;
        
        private string description1Field;
        
        private string description2Field;
        
        private string creatorField;
        
        private string surveyDurationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TPSCorrection")]
        public HexagonLandXMLSurveyTPSCorrection[] TPSCorrection {
            get {
                return this.tPSCorrectionField;
            }
            set {
                this.tPSCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InstrumentSetup")]
        public HexagonLandXMLSurveyInstrumentSetup[] InstrumentSetup {
            get {
                return this.instrumentSetupField;
            }
            set {
                this.instrumentSetupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GPSSetup")]
        public HexagonLandXMLSurveyGPSSetup[] GPSSetup {
            get {
                return this.gPSSetupField;
            }
            set {
                this.gPSSetupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TPSCalibration")]
        public HexagonLandXMLSurveyTPSCalibration[] TPSCalibration {
            get {
                return this.tPSCalibrationField;
            }
            set {
                this.tPSCalibrationField = value;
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
        public string Description1 {
            get {
                return this.description1Field;
            }
            set {
                this.description1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description2 {
            get {
                return this.description2Field;
            }
            set {
                this.description2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Creator {
            get {
                return this.creatorField;
            }
            set {
                this.creatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string SurveyDuration {
            get {
                return this.surveyDurationField;
            }
            set {
                this.surveyDurationField = value;
            }
        }
    }
}
