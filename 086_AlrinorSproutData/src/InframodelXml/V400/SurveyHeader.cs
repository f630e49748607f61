namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class SurveyHeader {
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("AdministrativeArea", typeof(AdministrativeArea), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("AdministrativeDate", typeof(AdministrativeDate), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Annotation", typeof(Annotation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CoordinateSystem", typeof(CoordinateSystem), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("HeadOfPower", typeof(HeadOfPower), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("MapPoint", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Personnel", typeof(Personnel), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PurposeOfSurvey", typeof(PurposeOfSurvey), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SurveyorCertificate", typeof(SurveyorCertificate), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Units", typeof(Units), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public purposeType purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified {
            get {
                return this.purposeFieldSpecified;
            }
            set {
                this.purposeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyor {
            get {
                return this.surveyorField;
            }
            set {
                this.surveyorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyorFirm {
            get {
                return this.surveyorFirmField;
            }
            set {
                this.surveyorFirmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyorReference {
            get {
                return this.surveyorReferenceField;
            }
            set {
                this.surveyorReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyorRegistration {
            get {
                return this.surveyorRegistrationField;
            }
            set {
                this.surveyorRegistrationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyPurpose {
            get {
                return this.surveyPurposeField;
            }
            set {
                this.surveyPurposeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public surveyType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string county {
            get {
                return this.countyField;
            }
            set {
                this.countyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool applyAtmosphericCorrection {
            get {
                return this.applyAtmosphericCorrectionField;
            }
            set {
                this.applyAtmosphericCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool applyAtmosphericCorrectionSpecified {
            get {
                return this.applyAtmosphericCorrectionFieldSpecified;
            }
            set {
                this.applyAtmosphericCorrectionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pressure {
            get {
                return this.pressureField;
            }
            set {
                this.pressureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pressureSpecified {
            get {
                return this.pressureFieldSpecified;
            }
            set {
                this.pressureFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double temperature {
            get {
                return this.temperatureField;
            }
            set {
                this.temperatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temperatureSpecified {
            get {
                return this.temperatureFieldSpecified;
            }
            set {
                this.temperatureFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool applySeaLevelCorrection {
            get {
                return this.applySeaLevelCorrectionField;
            }
            set {
                this.applySeaLevelCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool applySeaLevelCorrectionSpecified {
            get {
                return this.applySeaLevelCorrectionFieldSpecified;
            }
            set {
                this.applySeaLevelCorrectionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleFactor {
            get {
                return this.scaleFactorField;
            }
            set {
                this.scaleFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleFactorSpecified {
            get {
                return this.scaleFactorFieldSpecified;
            }
            set {
                this.scaleFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double seaLevelCorrectionFactor {
            get {
                return this.seaLevelCorrectionFactorField;
            }
            set {
                this.seaLevelCorrectionFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seaLevelCorrectionFactorSpecified {
            get {
                return this.seaLevelCorrectionFactorFieldSpecified;
            }
            set {
                this.seaLevelCorrectionFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double combinedFactor {
            get {
                return this.combinedFactorField;
            }
            set {
                this.combinedFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool combinedFactorSpecified {
            get {
                return this.combinedFactorFieldSpecified;
            }
            set {
                this.combinedFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string jurisdiction {
            get {
                return this.jurisdictionField;
            }
            set {
                this.jurisdictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime submissionDate {
            get {
                return this.submissionDateField;
            }
            set {
                this.submissionDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool submissionDateSpecified {
            get {
                return this.submissionDateFieldSpecified;
            }
            set {
                this.submissionDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string documentStatus {
            get {
                return this.documentStatusField;
            }
            set {
                this.documentStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyFormat {
            get {
                return this.surveyFormatField;
            }
            set {
                this.surveyFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyStatus {
            get {
                return this.surveyStatusField;
            }
            set {
                this.surveyStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int communityTitleSchemeNo {
            get {
                return this.communityTitleSchemeNoField;
            }
            set {
                this.communityTitleSchemeNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool communityTitleSchemeNoSpecified {
            get {
                return this.communityTitleSchemeNoFieldSpecified;
            }
            set {
                this.communityTitleSchemeNoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string communityTitleSchemeName {
            get {
                return this.communityTitleSchemeNameField;
            }
            set {
                this.communityTitleSchemeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool fieldNoteFlag {
            get {
                return this.fieldNoteFlagField;
            }
            set {
                this.fieldNoteFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fieldNoteFlagSpecified {
            get {
                return this.fieldNoteFlagFieldSpecified;
            }
            set {
                this.fieldNoteFlagFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fieldNoteReference {
            get {
                return this.fieldNoteReferenceField;
            }
            set {
                this.fieldNoteReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fieldReport {
            get {
                return this.fieldReportField;
            }
            set {
                this.fieldReportField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }
        
        public bool TextSpecified {
            get {
                return (this.textField != null);
            }
        }
        
        public bool nameSpecified {
            get {
                return (this.nameField != null);
            }
        }
        
        public bool descSpecified {
            get {
                return (this.descField != null);
            }
        }
        
        public bool surveyorSpecified {
            get {
                return (this.surveyorField != null);
            }
        }
        
        public bool surveyorFirmSpecified {
            get {
                return (this.surveyorFirmField != null);
            }
        }
        
        public bool surveyorReferenceSpecified {
            get {
                return (this.surveyorReferenceField != null);
            }
        }
        
        public bool surveyorRegistrationSpecified {
            get {
                return (this.surveyorRegistrationField != null);
            }
        }
        
        public bool surveyPurposeSpecified {
            get {
                return (this.surveyPurposeField != null);
            }
        }
        
        public bool classSpecified {
            get {
                return (this.classField != null);
            }
        }
        
        public bool countySpecified {
            get {
                return (this.countyField != null);
            }
        }
        
        public bool jurisdictionSpecified {
            get {
                return (this.jurisdictionField != null);
            }
        }
        
        public bool documentStatusSpecified {
            get {
                return (this.documentStatusField != null);
            }
        }
        
        public bool surveyFormatSpecified {
            get {
                return (this.surveyFormatField != null);
            }
        }
        
        public bool surveyStatusSpecified {
            get {
                return (this.surveyStatusField != null);
            }
        }
        
        public bool communityTitleSchemeNameSpecified {
            get {
                return (this.communityTitleSchemeNameField != null);
            }
        }
        
        public bool fieldNoteReferenceSpecified {
            get {
                return (this.fieldNoteReferenceField != null);
            }
        }
        
        public bool fieldReportSpecified {
            get {
                return (this.fieldReportField != null);
            }
        }
    }
}
