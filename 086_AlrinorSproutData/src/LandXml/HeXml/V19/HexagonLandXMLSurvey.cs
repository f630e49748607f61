namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurvey {
        
        private HexagonLandXMLSurveyTPSCorrection[] tPSCorrectionField;
        
        private HexagonLandXMLSurveyInstrumentSetup[] instrumentSetupField;
        
        private HexagonLandXMLSurveyGPSSetup[] gPSSetupField;
        
        private HexagonLandXMLSurveyTPSCalibration[] tPSCalibrationField;
        
        private HexagonLandXMLSurveyLevelSetups[] levelSetupsField;
        
        private HexagonLandXMLSurveyLevelCorrection[] levelCorrectionField;
        
        private string nameField;
        
        private string description1Field;
        
        private string description2Field;
        
        private string creatorField;
        
        private string surveyDurationField;

        [System.Xml.Serialization.XmlElementAttribute("TPSCorrection", Order=0)]
        public HexagonLandXMLSurveyTPSCorrection[] TPSCorrection {
            get {
                return this.tPSCorrectionField;
            }
            set {
                this.tPSCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InstrumentSetup", Order=1)]
        public HexagonLandXMLSurveyInstrumentSetup[] InstrumentSetup {
            get {
                return this.instrumentSetupField;
            }
            set {
                this.instrumentSetupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GPSSetup", Order=2)]
        public HexagonLandXMLSurveyGPSSetup[] GPSSetup {
            get {
                return this.gPSSetupField;
            }
            set {
                this.gPSSetupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TPSCalibration", Order=3)]
        public HexagonLandXMLSurveyTPSCalibration[] TPSCalibration {
            get {
                return this.tPSCalibrationField;
            }
            set {
                this.tPSCalibrationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LevelSetups", Order=4)]
        public HexagonLandXMLSurveyLevelSetups[] LevelSetups {
            get {
                return this.levelSetupsField;
            }
            set {
                this.levelSetupsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LevelCorrection", Order=5)]
        public HexagonLandXMLSurveyLevelCorrection[] LevelCorrection {
            get {
                return this.levelCorrectionField;
            }
            set {
                this.levelCorrectionField = value;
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
