namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQ2DSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQ2D { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQ1DSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQ1D { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightStdSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightStd { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurvey
    {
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HexagonLandXMLSurveyLevelSetups[] LevelSetups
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Project { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Instrument { get; set; }
    }
}
