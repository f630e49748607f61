namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SurveyStyleRecord {
        
        private SurveyStyleRecordSurveyStyle surveyStyleField;
        
        private fullSurveyOptionsType roverSurveyOptionsField;
        
        private fullSurveyOptionsType basmiviLorOptionsField;
        
        private GNSSTiltCompensatedPointSettings gNSSTiltCompensatedPointSettingsField;
        
        private TopoPointSettings topoPointSettingsField;
        
        private RTKControlSettings rTKControlSettingsField;
        
        private quickMarkAndContinuousSettingsType quickMarkSettingsField;
        
        private quickMarkAndContinuousSettingsType continuousPointsSettingsField;
        
        private StakeOutSettings stakeOutSettingsField;
        
        private SiteCalibrationSettings siteCalibrationSettingsField;
        
        private DuplicatePointToleranceSettings duplicatePointToleranceSettingsField;
        
        private NMEAConfigRecordType nMEAConfigRecordField;
        
        private instrumentRecordType instrumentField;
        
        private TotalStationSettings totalStationSettingsField;
        
        private IntegratedSurveyStyle integratedSurveyStyleField;
        
        private IntegratedSurveyTarget integratedSurveyTargetField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SurveyStyleRecordSurveyStyle SurveyStyle {
            get {
                return this.surveyStyleField;
            }
            set {
                this.surveyStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fullSurveyOptionsType RoverSurveyOptions {
            get {
                return this.roverSurveyOptionsField;
            }
            set {
                this.roverSurveyOptionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fullSurveyOptionsType BasmiviLorOptions {
            get {
                return this.basmiviLorOptionsField;
            }
            set {
                this.basmiviLorOptionsField = value;
            }
        }
        
        public GNSSTiltCompensatedPointSettings GNSSTiltCompensatedPointSettings {
            get {
                return this.gNSSTiltCompensatedPointSettingsField;
            }
            set {
                this.gNSSTiltCompensatedPointSettingsField = value;
            }
        }
        
        public TopoPointSettings TopoPointSettings {
            get {
                return this.topoPointSettingsField;
            }
            set {
                this.topoPointSettingsField = value;
            }
        }
        
        public RTKControlSettings RTKControlSettings {
            get {
                return this.rTKControlSettingsField;
            }
            set {
                this.rTKControlSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public quickMarkAndContinuousSettingsType QuickMarkSettings {
            get {
                return this.quickMarkSettingsField;
            }
            set {
                this.quickMarkSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public quickMarkAndContinuousSettingsType ContinuousPointsSettings {
            get {
                return this.continuousPointsSettingsField;
            }
            set {
                this.continuousPointsSettingsField = value;
            }
        }
        
        public StakeOutSettings StakeOutSettings {
            get {
                return this.stakeOutSettingsField;
            }
            set {
                this.stakeOutSettingsField = value;
            }
        }
        
        public SiteCalibrationSettings SiteCalibrationSettings {
            get {
                return this.siteCalibrationSettingsField;
            }
            set {
                this.siteCalibrationSettingsField = value;
            }
        }
        
        public DuplicatePointToleranceSettings DuplicatePointToleranceSettings {
            get {
                return this.duplicatePointToleranceSettingsField;
            }
            set {
                this.duplicatePointToleranceSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NMEAConfigRecordType NMEAConfigRecord {
            get {
                return this.nMEAConfigRecordField;
            }
            set {
                this.nMEAConfigRecordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public instrumentRecordType Instrument {
            get {
                return this.instrumentField;
            }
            set {
                this.instrumentField = value;
            }
        }
        
        public TotalStationSettings TotalStationSettings {
            get {
                return this.totalStationSettingsField;
            }
            set {
                this.totalStationSettingsField = value;
            }
        }
        
        public IntegratedSurveyStyle IntegratedSurveyStyle {
            get {
                return this.integratedSurveyStyleField;
            }
            set {
                this.integratedSurveyStyleField = value;
            }
        }
        
        public IntegratedSurveyTarget IntegratedSurveyTarget {
            get {
                return this.integratedSurveyTargetField;
            }
            set {
                this.integratedSurveyTargetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public bool SurveyStyleSpecified {
            get {
                return !object.Equals(this.surveyStyleField, null);
            }
        }
        
        public bool RoverSurveyOptionsSpecified {
            get {
                return !object.Equals(this.roverSurveyOptionsField, null);
            }
        }
        
        public bool BasmiviLorOptionsSpecified {
            get {
                return !object.Equals(this.basmiviLorOptionsField, null);
            }
        }
        
        public bool GNSSTiltCompensatedPointSettingsSpecified {
            get {
                return !object.Equals(this.gNSSTiltCompensatedPointSettingsField, null);
            }
        }
        
        public bool TopoPointSettingsSpecified {
            get {
                return !object.Equals(this.topoPointSettingsField, null);
            }
        }
        
        public bool RTKControlSettingsSpecified {
            get {
                return !object.Equals(this.rTKControlSettingsField, null);
            }
        }
        
        public bool QuickMarkSettingsSpecified {
            get {
                return !object.Equals(this.quickMarkSettingsField, null);
            }
        }
        
        public bool ContinuousPointsSettingsSpecified {
            get {
                return !object.Equals(this.continuousPointsSettingsField, null);
            }
        }
        
        public bool StakeOutSettingsSpecified {
            get {
                return !object.Equals(this.stakeOutSettingsField, null);
            }
        }
        
        public bool SiteCalibrationSettingsSpecified {
            get {
                return !object.Equals(this.siteCalibrationSettingsField, null);
            }
        }
        
        public bool DuplicatePointToleranceSettingsSpecified {
            get {
                return !object.Equals(this.duplicatePointToleranceSettingsField, null);
            }
        }
        
        public bool NMEAConfigRecordSpecified {
            get {
                return !object.Equals(this.nMEAConfigRecordField, null);
            }
        }
        
        public bool InstrumentSpecified {
            get {
                return !object.Equals(this.instrumentField, null);
            }
        }
        
        public bool TotalStationSettingsSpecified {
            get {
                return !object.Equals(this.totalStationSettingsField, null);
            }
        }
        
        public bool IntegratedSurveyStyleSpecified {
            get {
                return !object.Equals(this.integratedSurveyStyleField, null);
            }
        }
        
        public bool IntegratedSurveyTargetSpecified {
            get {
                return !object.Equals(this.integratedSurveyTargetField, null);
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SurveyStyleRecordSurveyStyle {
        
        private string nameField;
        
        private surveyStyleDeviceType deviceTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public surveyStyleDeviceType DeviceType {
            get {
                return this.deviceTypeField;
            }
            set {
                this.deviceTypeField = value;
            }
        }
        
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        public bool DeviceTypeSpecified {
            get {
                return !object.Equals(this.deviceTypeField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fullSurveyOptionsType {
        
        private roverBaseOptionsSurveyType surveyTypeField;
        
        private loggingDeviceType loggingDeviceField;
        
        private booleanType tiltEnabledField;
        
        private roverBaseOptionsRecordType recordTypeField;
        
        private positionStoreType positionStoreTypeField;
        
        private booleanType rovingAutoPrecisionsField;
        
        private double rovingHorizontalPrecisionField;
        
        private double rovingVerticalPrecisionField;
        
        private fullSurveyOptionsTypeSatellites satellitesField;
        
        private fullSurveyOptionsTypeAntenna antennaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public roverBaseOptionsSurveyType SurveyType {
            get {
                return this.surveyTypeField;
            }
            set {
                this.surveyTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public loggingDeviceType LoggingDevice {
            get {
                return this.loggingDeviceField;
            }
            set {
                this.loggingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType TiltEnabled {
            get {
                return this.tiltEnabledField;
            }
            set {
                this.tiltEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public roverBaseOptionsRecordType RecordType {
            get {
                return this.recordTypeField;
            }
            set {
                this.recordTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public positionStoreType PositionStoreType {
            get {
                return this.positionStoreTypeField;
            }
            set {
                this.positionStoreTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType RovingAutoPrecisions {
            get {
                return this.rovingAutoPrecisionsField;
            }
            set {
                this.rovingAutoPrecisionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RovingHorizontalPrecision {
            get {
                return this.rovingHorizontalPrecisionField;
            }
            set {
                this.rovingHorizontalPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RovingVerticalPrecision {
            get {
                return this.rovingVerticalPrecisionField;
            }
            set {
                this.rovingVerticalPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fullSurveyOptionsTypeSatellites Satellites {
            get {
                return this.satellitesField;
            }
            set {
                this.satellitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fullSurveyOptionsTypeAntenna Antenna {
            get {
                return this.antennaField;
            }
            set {
                this.antennaField = value;
            }
        }
        
        public bool SurveyTypeSpecified {
            get {
                return !object.Equals(this.surveyTypeField, null);
            }
        }
        
        public bool LoggingDeviceSpecified {
            get {
                return !object.Equals(this.loggingDeviceField, null);
            }
        }
        
        public bool TiltEnabledSpecified {
            get {
                return !object.Equals(this.tiltEnabledField, null);
            }
        }
        
        public bool RecordTypeSpecified {
            get {
                return !object.Equals(this.recordTypeField, null);
            }
        }
        
        public bool PositionStoreTypeSpecified {
            get {
                return !object.Equals(this.positionStoreTypeField, null);
            }
        }
        
        public bool RovingAutoPrecisionsSpecified {
            get {
                return !object.Equals(this.rovingAutoPrecisionsField, null);
            }
        }
        
        public bool RovingHorizontalPrecisionSpecified {
            get {
                return !object.Equals(this.rovingHorizontalPrecisionField, null);
            }
        }
        
        public bool RovingVerticalPrecisionSpecified {
            get {
                return !object.Equals(this.rovingVerticalPrecisionField, null);
            }
        }
        
        public bool SatellitesSpecified {
            get {
                return !object.Equals(this.satellitesField, null);
            }
        }
        
        public bool AntennaSpecified {
            get {
                return !object.Equals(this.antennaField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class fullSurveyOptionsTypeSatellites {
        
        private satelliteDifferentialCorrectionType satelliteDifferentialCorrectionField;
        
        private double elevationMaskField;
        
        private double pDOPMaskField;
        
        private booleanType l2CEnabledField;
        
        private booleanType glonassEnabledField;
        
        private booleanType galileoEnabledField;
        
        private booleanType qZSSEnabledField;
        
        private booleanType beiDouEnabledField;
        
        private booleanType l5EnabledField;
        
        private booleanType l2eEnabledField;
        
        private booleanType g1PTrackedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public satelliteDifferentialCorrectionType SatelliteDifferentialCorrection {
            get {
                return this.satelliteDifferentialCorrectionField;
            }
            set {
                this.satelliteDifferentialCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ElevationMask {
            get {
                return this.elevationMaskField;
            }
            set {
                this.elevationMaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PDOPMask {
            get {
                return this.pDOPMaskField;
            }
            set {
                this.pDOPMaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType L2CEnabled {
            get {
                return this.l2CEnabledField;
            }
            set {
                this.l2CEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType GlonassEnabled {
            get {
                return this.glonassEnabledField;
            }
            set {
                this.glonassEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType GalileoEnabled {
            get {
                return this.galileoEnabledField;
            }
            set {
                this.galileoEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType QZSSEnabled {
            get {
                return this.qZSSEnabledField;
            }
            set {
                this.qZSSEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType BeiDouEnabled {
            get {
                return this.beiDouEnabledField;
            }
            set {
                this.beiDouEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType L5Enabled {
            get {
                return this.l5EnabledField;
            }
            set {
                this.l5EnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType L2eEnabled {
            get {
                return this.l2eEnabledField;
            }
            set {
                this.l2eEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType G1PTracked {
            get {
                return this.g1PTrackedField;
            }
            set {
                this.g1PTrackedField = value;
            }
        }
        
        public bool SatelliteDifferentialCorrectionSpecified {
            get {
                return !object.Equals(this.satelliteDifferentialCorrectionField, null);
            }
        }
        
        public bool ElevationMaskSpecified {
            get {
                return !object.Equals(this.elevationMaskField, null);
            }
        }
        
        public bool PDOPMaskSpecified {
            get {
                return !object.Equals(this.pDOPMaskField, null);
            }
        }
        
        public bool L2CEnabledSpecified {
            get {
                return !object.Equals(this.l2CEnabledField, null);
            }
        }
        
        public bool GlonassEnabledSpecified {
            get {
                return !object.Equals(this.glonassEnabledField, null);
            }
        }
        
        public bool GalileoEnabledSpecified {
            get {
                return !object.Equals(this.galileoEnabledField, null);
            }
        }
        
        public bool QZSSEnabledSpecified {
            get {
                return !object.Equals(this.qZSSEnabledField, null);
            }
        }
        
        public bool BeiDouEnabledSpecified {
            get {
                return !object.Equals(this.beiDouEnabledField, null);
            }
        }
        
        public bool L5EnabledSpecified {
            get {
                return !object.Equals(this.l5EnabledField, null);
            }
        }
        
        public bool L2eEnabledSpecified {
            get {
                return !object.Equals(this.l2eEnabledField, null);
            }
        }
        
        public bool G1PTrackedSpecified {
            get {
                return !object.Equals(this.g1PTrackedField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class fullSurveyOptionsTypeAntenna {
        
        private string antennaNumberField;
        
        private string antennaMethodField;
        
        private string measuredHeightField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string AntennaNumber {
            get {
                return this.antennaNumberField;
            }
            set {
                this.antennaNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string AntennaMethod {
            get {
                return this.antennaMethodField;
            }
            set {
                this.antennaMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MeasuredHeight {
            get {
                return this.measuredHeightField;
            }
            set {
                this.measuredHeightField = value;
            }
        }
        
        public bool AntennaNumberSpecified {
            get {
                return !object.Equals(this.antennaNumberField, null);
            }
        }
        
        public bool AntennaMethodSpecified {
            get {
                return !object.Equals(this.antennaMethodField, null);
            }
        }
        
        public bool MeasuredHeightSpecified {
            get {
                return !object.Equals(this.measuredHeightField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class quickMarkAndContinuousSettingsType {
        
        private quickMarkAndContinuousSettingsTypeMeasurement measurementField;
        
        private quickMarkAndContinuousSettingsTypeTilt tiltField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public quickMarkAndContinuousSettingsTypeMeasurement Measurement {
            get {
                return this.measurementField;
            }
            set {
                this.measurementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public quickMarkAndContinuousSettingsTypeTilt Tilt {
            get {
                return this.tiltField;
            }
            set {
                this.tiltField = value;
            }
        }
        
        public bool MeasurementSpecified {
            get {
                return !object.Equals(this.measurementField, null);
            }
        }
        
        public bool TiltSpecified {
            get {
                return !object.Equals(this.tiltField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class quickMarkAndContinuousSettingsTypeMeasurement {
        
        private string horizontalPrecisionField;
        
        private string verticalPrecisionField;
        
        private booleanType autoPrecisionsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalPrecision {
            get {
                return this.horizontalPrecisionField;
            }
            set {
                this.horizontalPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalPrecision {
            get {
                return this.verticalPrecisionField;
            }
            set {
                this.verticalPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType AutoPrecisions {
            get {
                return this.autoPrecisionsField;
            }
            set {
                this.autoPrecisionsField = value;
            }
        }
        
        public bool HorizontalPrecisionSpecified {
            get {
                return !object.Equals(this.horizontalPrecisionField, null);
            }
        }
        
        public bool VerticalPrecisionSpecified {
            get {
                return !object.Equals(this.verticalPrecisionField, null);
            }
        }
        
        public bool AutoPrecisionsSpecified {
            get {
                return !object.Equals(this.autoPrecisionsField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class quickMarkAndContinuousSettingsTypeTilt {
        
        private booleanType tiltWarningsField;
        
        private string tiltLimitField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType TiltWarnings {
            get {
                return this.tiltWarningsField;
            }
            set {
                this.tiltWarningsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TiltLimit {
            get {
                return this.tiltLimitField;
            }
            set {
                this.tiltLimitField = value;
            }
        }
        
        public bool TiltWarningsSpecified {
            get {
                return !object.Equals(this.tiltWarningsField, null);
            }
        }
        
        public bool TiltLimitSpecified {
            get {
                return !object.Equals(this.tiltLimitField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NMEAConfigRecordType {
        
        private NMEAConfigRecordTypeOutputs outputsField;
        
        private booleanType useJobCoordinatesField;
        
        private booleanType maximumDQI2InGGAField;
        
        private booleanType maximumAge9sInGGAField;
        
        private booleanType extendedGGA_RMCField;
        
        private booleanType gPGSTAlwaysField;
        
        private booleanType gNSSExtensionsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NMEAConfigRecordTypeOutputs Outputs {
            get {
                return this.outputsField;
            }
            set {
                this.outputsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType UseJobCoordinates {
            get {
                return this.useJobCoordinatesField;
            }
            set {
                this.useJobCoordinatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType MaximumDQI2InGGA {
            get {
                return this.maximumDQI2InGGAField;
            }
            set {
                this.maximumDQI2InGGAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType MaximumAge9sInGGA {
            get {
                return this.maximumAge9sInGGAField;
            }
            set {
                this.maximumAge9sInGGAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType ExtendedGGA_RMC {
            get {
                return this.extendedGGA_RMCField;
            }
            set {
                this.extendedGGA_RMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType GPGSTAlways {
            get {
                return this.gPGSTAlwaysField;
            }
            set {
                this.gPGSTAlwaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType GNSSExtensions {
            get {
                return this.gNSSExtensionsField;
            }
            set {
                this.gNSSExtensionsField = value;
            }
        }
        
        public bool OutputsSpecified {
            get {
                return !object.Equals(this.outputsField, null);
            }
        }
        
        public bool UseJobCoordinatesSpecified {
            get {
                return !object.Equals(this.useJobCoordinatesField, null);
            }
        }
        
        public bool MaximumDQI2InGGASpecified {
            get {
                return !object.Equals(this.maximumDQI2InGGAField, null);
            }
        }
        
        public bool MaximumAge9sInGGASpecified {
            get {
                return !object.Equals(this.maximumAge9sInGGAField, null);
            }
        }
        
        public bool ExtendedGGA_RMCSpecified {
            get {
                return !object.Equals(this.extendedGGA_RMCField, null);
            }
        }
        
        public bool GPGSTAlwaysSpecified {
            get {
                return !object.Equals(this.gPGSTAlwaysField, null);
            }
        }
        
        public bool GNSSExtensionsSpecified {
            get {
                return !object.Equals(this.gNSSExtensionsField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class NMEAConfigRecordTypeOutputs {
        
        private NMEAOutputType[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("Output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NMEAOutputType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NMEAOutputType {
        
        private string sentenceField;
        
        private double rateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Sentence {
            get {
                return this.sentenceField;
            }
            set {
                this.sentenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Rate {
            get {
                return this.rateField;
            }
            set {
                this.rateField = value;
            }
        }
        
        public bool SentenceSpecified {
            get {
                return !object.Equals(this.sentenceField, null);
            }
        }
        
        public bool RateSpecified {
            get {
                return !object.Equals(this.rateField, null);
            }
        }
    }
}
