namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLPointPointQuality
    {
        private double qxxField;
        private bool qxxFieldSpecified;
        private double qxyField;
        private bool qxyFieldSpecified;
        private double qxzField;
        private bool qxzFieldSpecified;
        private double qyyField;
        private bool qyyFieldSpecified;
        private double qyzField;
        private bool qyzFieldSpecified;
        private double qzzField;
        private bool qzzFieldSpecified;
        private double cQ3DField;
        private bool cQ3DFieldSpecified;
        private double meanErrorField;
        private bool meanErrorFieldSpecified;
        private double cQPosField;
        private bool cQPosFieldSpecified;
        private double cQHeightField;
        private bool cQHeightFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qxx
        {
            get
            {
                return this.qxxField;
            }
            set
            {
                this.qxxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QxxSpecified
        {
            get
            {
                return this.qxxFieldSpecified;
            }
            set
            {
                this.qxxFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qxy
        {
            get
            {
                return this.qxyField;
            }
            set
            {
                this.qxyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QxySpecified
        {
            get
            {
                return this.qxyFieldSpecified;
            }
            set
            {
                this.qxyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qxz
        {
            get
            {
                return this.qxzField;
            }
            set
            {
                this.qxzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QxzSpecified
        {
            get
            {
                return this.qxzFieldSpecified;
            }
            set
            {
                this.qxzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qyy
        {
            get
            {
                return this.qyyField;
            }
            set
            {
                this.qyyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QyySpecified
        {
            get
            {
                return this.qyyFieldSpecified;
            }
            set
            {
                this.qyyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qyz
        {
            get
            {
                return this.qyzField;
            }
            set
            {
                this.qyzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QyzSpecified
        {
            get
            {
                return this.qyzFieldSpecified;
            }
            set
            {
                this.qyzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Qzz
        {
            get
            {
                return this.qzzField;
            }
            set
            {
                this.qzzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QzzSpecified
        {
            get
            {
                return this.qzzFieldSpecified;
            }
            set
            {
                this.qzzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQ3D
        {
            get
            {
                return this.cQ3DField;
            }
            set
            {
                this.cQ3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQ3DSpecified
        {
            get
            {
                return this.cQ3DFieldSpecified;
            }
            set
            {
                this.cQ3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MeanError
        {
            get
            {
                return this.meanErrorField;
            }
            set
            {
                this.meanErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MeanErrorSpecified
        {
            get
            {
                return this.meanErrorFieldSpecified;
            }
            set
            {
                this.meanErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQPos
        {
            get
            {
                return this.cQPosField;
            }
            set
            {
                this.cQPosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQPosSpecified
        {
            get
            {
                return this.cQPosFieldSpecified;
            }
            set
            {
                this.cQPosFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQHeight
        {
            get
            {
                return this.cQHeightField;
            }
            set
            {
                this.cQHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQHeightSpecified
        {
            get
            {
                return this.cQHeightFieldSpecified;
            }
            set
            {
                this.cQHeightFieldSpecified = value;
            }
        }

        private bool cQzSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQzSpecified {
            get {
                return this.cQzSpecifiedField;
            }
            set {
                this.cQzSpecifiedField = value;
            }
        }

        private double cQzField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQz {
            get {
                return this.cQzField;
            }
            set {
                this.cQzField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurvey
    {
        
        private HexagonLandXMLSurveyTPSCorrection[] tPSCorrectionField;
        
        private HexagonLandXMLSurveyInstrumentSetup[] instrumentSetupField;
        
        private HexagonLandXMLSurveyGPSSetup[] gPSSetupField;
        
        private HexagonLandXMLSurveyTPSCalibration[] tPSCalibrationField;
        
        private HexagonLandXMLSurveyLevelSetups levelSetupsField;
        
        private HexagonLandXMLSurveyLevelCorrection[] levelCorrectionField;
        
        private string nameField;
        
        private string description1Field;
        
        private string description2Field;
        
        private string creatorField;
        
        private string surveyDurationField;
        
        [System.Xml.Serialization.XmlElementAttribute("TPSCorrection", Order=0)]
        public HexagonLandXMLSurveyTPSCorrection[] TPSCorrection
        {
            get
            {
                return this.tPSCorrectionField;
            }
            set
            {
                this.tPSCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InstrumentSetup", Order=1)]
        public HexagonLandXMLSurveyInstrumentSetup[] InstrumentSetup
        {
            get
            {
                return this.instrumentSetupField;
            }
            set
            {
                this.instrumentSetupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GPSSetup", Order=2)]
        public HexagonLandXMLSurveyGPSSetup[] GPSSetup
        {
            get
            {
                return this.gPSSetupField;
            }
            set
            {
                this.gPSSetupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TPSCalibration", Order=3)]
        public HexagonLandXMLSurveyTPSCalibration[] TPSCalibration
        {
            get
            {
                return this.tPSCalibrationField;
            }
            set
            {
                this.tPSCalibrationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HexagonLandXMLSurveyLevelSetups LevelSetups
        {
            get
            {
                return this.levelSetupsField;
            }
            set
            {
                this.levelSetupsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LevelCorrection", Order=5)]
        public HexagonLandXMLSurveyLevelCorrection[] LevelCorrection
        {
            get
            {
                return this.levelCorrectionField;
            }
            set
            {
                this.levelCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description1
        {
            get
            {
                return this.description1Field;
            }
            set
            {
                this.description1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description2
        {
            get
            {
                return this.description2Field;
            }
            set
            {
                this.description2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Creator
        {
            get
            {
                return this.creatorField;
            }
            set
            {
                this.creatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string SurveyDuration
        {
            get
            {
                return this.surveyDurationField;
            }
            set
            {
                this.surveyDurationField = value;
            }
        }

        private string timeStampField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
    }
}
