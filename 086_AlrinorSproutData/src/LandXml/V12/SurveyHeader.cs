using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V12
{
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class SurveyHeader
    {
        private object[] itemsField;
        private string[] textField;
        private string nameField;
        private string descField;
        private purposeType purposeField;
        private bool purposeFieldSpecified;
        private System.DateTime startTimeField;
        private bool startTimeFieldSpecified;
        private System.DateTime endTimeField;
        private bool endTimeFieldSpecified;
        private string surveyorField;
        private string surveyorFirmField;
        private string surveyorReferenceField;
        private string surveyorRegistrationField;
        private string surveyPurposeField;
        private surveyType typeField;
        private bool typeFieldSpecified;
        private string classField;
        private string countyField;
        private bool applyAtmosphericCorrectionField;
        private bool applyAtmosphericCorrectionFieldSpecified;
        private double pressureField;
        private bool pressureFieldSpecified;
        private double temperatureField;
        private bool temperatureFieldSpecified;
        private bool applySeaLevelCorrectionField;
        private bool applySeaLevelCorrectionFieldSpecified;
        private double scaleFactorField;
        private bool scaleFactorFieldSpecified;
        private double seaLevelCorrectionFactorField;
        private bool seaLevelCorrectionFactorFieldSpecified;
        private double combinedFactorField;
        private bool combinedFactorFieldSpecified;
        private string jurisdictionField;
        private System.DateTime submissionDateField;
        private bool submissionDateFieldSpecified;
        private string documentStatusField;
        private string surveyFormatField;
        private string surveyStatusField;
        private int communityTitleSchemeNoField;
        private bool communityTitleSchemeNoFieldSpecified;
        private string communityTitleSchemeNameField;
        private bool fieldNoteFlagField;
        private bool fieldNoteFlagFieldSpecified;
        private string fieldNoteReferenceField;
        private string fieldReportField;

        [XmlElement("Annotation", typeof(Annotation))]
        [XmlElement("CoordinateSystem", typeof(CoordinateSystem))]
        [XmlElement("AdministrativeArea", typeof(AdministrativeArea))]
        [XmlElement("AdministrativeDate", typeof(AdministrativeDate))]
        [XmlElement("Feature", typeof(Feature))]
        [XmlElement("Units", typeof(Units))]
        [XmlElement("SurveyorCertificate", typeof(SurveyorCertificate))]
        [XmlElement("Personnel", typeof(Personnel))]
        [XmlElement("HeadOfPower", typeof(HeadOfPower))]
        [XmlElement("PurposeOfSurvey", typeof(PurposeOfSurvey))]
        [XmlElement("FieldNote", typeof(FieldNote))]
        [XmlElement("MapPoint", typeof(PointType))]
        public object[] Items
        {
            get {return itemsField;}
            set {itemsField = value;}
        }

        [XmlText]
        public string[] Text
        {
            get {return textField;}
            set {textField = value;}
        }

        [XmlAttribute]
        public string name
        {
            get {return nameField;}
            set {nameField = value;}
        }

        [XmlAttribute]
        public string desc
        {
            get {return descField;}
            set {descField = value;}
        }

        [XmlAttribute]
        public purposeType purpose
        {
            get {return purposeField;}
            set {purposeField = value;}
        }

        [XmlIgnore]
        public bool purposeSpecified
        {
            get {return purposeFieldSpecified;}
            set {purposeFieldSpecified = value;}
        }

        [XmlAttribute]
        public System.DateTime startTime
        {
            get {return startTimeField;}
            set {startTimeField = value;}
        }

        [XmlIgnore]
        public bool startTimeSpecified
        {
            get {return startTimeFieldSpecified;}
            set {startTimeFieldSpecified = value;}
        }

        [XmlAttribute]
        public System.DateTime endTime
        {
            get {return endTimeField;}
            set {endTimeField = value;}
        }

        [XmlIgnore]
        public bool endTimeSpecified
        {
            get {return endTimeFieldSpecified;}
            set {endTimeFieldSpecified = value;}
        }

        [XmlAttribute]
        public string surveyor
        {
            get {return surveyorField;}
            set {surveyorField = value;}
        }

        [XmlAttribute]
        public string surveyorFirm
        {
            get {return surveyorFirmField;}
            set {surveyorFirmField = value;}
        }

        [XmlAttribute]
        public string surveyorReference
        {
            get {return surveyorReferenceField;}
            set {surveyorReferenceField = value;}
        }

        [XmlAttribute]
        public string surveyorRegistration
        {
            get {return surveyorRegistrationField;}
            set {surveyorRegistrationField = value;}
        }

        [XmlAttribute]
        public string surveyPurpose
        {
            get {return surveyPurposeField;}
            set {surveyPurposeField = value;}
        }

        [XmlAttribute]
        public surveyType type
        {
            get {return typeField;}
            set {typeField = value;}
        }

        [XmlIgnore]
        public bool typeSpecified
        {
            get {return typeFieldSpecified;}
            set {typeFieldSpecified = value;}
        }

        [XmlAttribute]
        public string @class
        {
            get {return classField;}
            set {classField = value;}
        }

        [XmlAttribute]
        public string county
        {
            get {return countyField;}
            set {countyField = value;}
        }

        [XmlAttribute]
        public bool applyAtmosphericCorrection
        {
            get {return applyAtmosphericCorrectionField;}
            set {applyAtmosphericCorrectionField = value;}
        }

        [XmlIgnore]
        public bool applyAtmosphericCorrectionSpecified
        {
            get {return applyAtmosphericCorrectionFieldSpecified;}
            set {applyAtmosphericCorrectionFieldSpecified = value;}
        }

        [XmlAttribute]
        public double pressure
        {
            get {return pressureField;}
            set {pressureField = value;}
        }

        [XmlIgnore]
        public bool pressureSpecified
        {
            get {return pressureFieldSpecified;}
            set {pressureFieldSpecified = value;}
        }

        [XmlAttribute]
        public double temperature
        {
            get {return temperatureField;}
            set {temperatureField = value;}
        }

        [XmlIgnore]
        public bool temperatureSpecified
        {
            get {return temperatureFieldSpecified;}
            set {temperatureFieldSpecified = value;}
        }

        [XmlAttribute]
        public bool applySeaLevelCorrection
        {
            get {return applySeaLevelCorrectionField;}
            set {applySeaLevelCorrectionField = value;}
        }

        [XmlIgnore]
        public bool applySeaLevelCorrectionSpecified
        {
            get {return applySeaLevelCorrectionFieldSpecified;}
            set {applySeaLevelCorrectionFieldSpecified = value;}
        }

        [XmlAttribute]
        public double scaleFactor
        {
            get {return scaleFactorField;}
            set {scaleFactorField = value;}
        }

        [XmlIgnore]
        public bool scaleFactorSpecified
        {
            get {return scaleFactorFieldSpecified;}
            set {scaleFactorFieldSpecified = value;}
        }

        [XmlAttribute]
        public double seaLevelCorrectionFactor
        {
            get {return seaLevelCorrectionFactorField;}
            set {seaLevelCorrectionFactorField = value;}
        }

        [XmlIgnore]
        public bool seaLevelCorrectionFactorSpecified
        {
            get {return seaLevelCorrectionFactorFieldSpecified;}
            set {seaLevelCorrectionFactorFieldSpecified = value;}
        }

        [XmlAttribute]
        public double combinedFactor
        {
            get {return combinedFactorField;}
            set {combinedFactorField = value;}
        }

        [XmlIgnore]
        public bool combinedFactorSpecified
        {
            get {return combinedFactorFieldSpecified;}
            set {combinedFactorFieldSpecified = value;}
        }

        [XmlAttribute]
        public string jurisdiction
        {
            get {return jurisdictionField;}
            set {jurisdictionField = value;}
        }

        [XmlAttribute(DataType="date")]
        public System.DateTime submissionDate
        {
            get {return submissionDateField;}
            set {submissionDateField = value;}
        }

        [XmlIgnore]
        public bool submissionDateSpecified
        {
            get {return submissionDateFieldSpecified;}
            set {submissionDateFieldSpecified = value;}
        }

        [XmlAttribute]
        public string documentStatus
        {
            get {return documentStatusField;}
            set {documentStatusField = value;}
        }

        [XmlAttribute]
        public string surveyFormat
        {
            get {return surveyFormatField;}
            set {surveyFormatField = value;}
        }

        [XmlAttribute]
        public string surveyStatus
        {
            get {return surveyStatusField;}
            set {surveyStatusField = value;}
        }

        [XmlAttribute]
        public int communityTitleSchemeNo
        {
            get {return communityTitleSchemeNoField;}
            set {communityTitleSchemeNoField = value;}
        }

        [XmlIgnore]
        public bool communityTitleSchemeNoSpecified
        {
            get {return communityTitleSchemeNoFieldSpecified;}
            set {communityTitleSchemeNoFieldSpecified = value;}
        }

        [XmlAttribute]
        public string communityTitleSchemeName
        {
            get {return communityTitleSchemeNameField;}
            set {communityTitleSchemeNameField = value;}
        }

        [XmlAttribute]
        public bool fieldNoteFlag
        {
            get {return fieldNoteFlagField;}
            set {fieldNoteFlagField = value;}
        }

        [XmlIgnore]
        public bool fieldNoteFlagSpecified
        {
            get {return fieldNoteFlagFieldSpecified;}
            set {fieldNoteFlagFieldSpecified = value;}
        }

        [XmlAttribute]
        public string fieldNoteReference
        {
            get {return fieldNoteReferenceField;}
            set {fieldNoteReferenceField = value;}
        }

        [XmlAttribute]
        public string fieldReport
        {
            get {return fieldReportField;}
            set {fieldReportField = value;}
        }

        private string timeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }

        private bool humiditySpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool humiditySpecified {
            get {
                return this.humiditySpecifiedField;
            }
            set {
                this.humiditySpecifiedField = value;
            }
        }

        private double humidityField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double humidity {
            get {
                return this.humidityField;
            }
            set {
                this.humidityField = value;
            }
        }
    }
}
