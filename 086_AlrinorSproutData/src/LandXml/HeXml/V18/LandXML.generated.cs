using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLPointPointCode
    {
        
        private AttributeType[] attributeField;

        private string codeField;

        private string codeDescField;

        private string codeInformationField;

        private string colorField;

        private string codeGroupField;

        private CodeLineworkType codeLineworkField;

        private bool codeLineworkFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Attribute", Order=0)]
        public AttributeType[] Attribute
        {
            get
            {
                return this.attributeField;
            }
            set
            {
                this.attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDesc
        {
            get
            {
                return this.codeDescField;
            }
            set
            {
                this.codeDescField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeInformation
        {
            get
            {
                return this.codeInformationField;
            }
            set
            {
                this.codeInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color
        {
            get
            {
                return this.colorField;
            }
            set
            {
                this.colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroup
        {
            get
            {
                return this.codeGroupField;
            }
            set
            {
                this.codeGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CodeLineworkType codeLinework
        {
            get
            {
                return this.codeLineworkField;
            }
            set
            {
                this.codeLineworkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeLineworkSpecified
        {
            get
            {
                return this.codeLineworkFieldSpecified;
            }
            set
            {
                this.codeLineworkFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Items", Order=1)]
        public AttributeType[] Items { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stringableSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stringable { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeFolder { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLPointAnnotations
    {
        
        private string annotation1Field;

        private string annotation2Field;

        private string annotation3Field;

        private string annotation4Field;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation1
        {
            get
            {
                return this.annotation1Field;
            }
            set
            {
                this.annotation1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation2
        {
            get
            {
                return this.annotation2Field;
            }
            set
            {
                this.annotation2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation3
        {
            get
            {
                return this.annotation3Field;
            }
            set
            {
                this.annotation3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation4
        {
            get
            {
                return this.annotation4Field;
            }
            set
            {
                this.annotation4Field = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotationText { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string abbreviation { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQHZSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQHZ { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQVASpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQVA { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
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
        
        [System.Xml.Serialization.XmlElementAttribute("LevelSetups", Order=4)]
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Project { get; set; }
    }
}
