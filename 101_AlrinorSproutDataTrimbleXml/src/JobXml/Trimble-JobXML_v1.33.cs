namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Warnings {
        private qualityWarningType excessVibrationWarningField;
        
        private bool excessVibrationWarningFieldSpecified;
        
        private qualityWarningType excessVibrationAtStorageField;
        
        private bool excessVibrationAtStorageFieldSpecified;
        
        private qualityWarningType excessTiltWarningField;
        
        private qualityWarningType excessTiltAtStorageField;
        
        private qualityWarningType excessMovementWarningField;
        
        private qualityWarningType excessMovementAtStorageField;
        
        private qualityWarningType poorPrecisionsWarningField;
        
        private qualityWarningType poorPrecisionsAtStorageField;
        
        private qualityWarningType magneticDisturbanceWarningField;
        
        private qualityWarningType magneticDisturbanceAtStorageField;
        
        private qualityWarningType badEnvironmentWarningField;
        
        private qualityWarningType badEnvironmentAtStorageField;
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType ExcessVibrationWarning {
            get {
                return this.excessVibrationWarningField;
            }
            set {
                this.excessVibrationWarningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExcessVibrationWarningSpecified {
            get {
                return this.excessVibrationWarningFieldSpecified;
            }
            set {
                this.excessVibrationWarningFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType ExcessVibrationAtStorage {
            get {
                return this.excessVibrationAtStorageField;
            }
            set {
                this.excessVibrationAtStorageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExcessVibrationAtStorageSpecified {
            get {
                return this.excessVibrationAtStorageFieldSpecified;
            }
            set {
                this.excessVibrationAtStorageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType ExcessTiltWarning {
            get {
                return this.excessTiltWarningField;
            }
            set {
                this.excessTiltWarningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType ExcessTiltAtStorage {
            get {
                return this.excessTiltAtStorageField;
            }
            set {
                this.excessTiltAtStorageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType ExcessMovementWarning {
            get {
                return this.excessMovementWarningField;
            }
            set {
                this.excessMovementWarningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType ExcessMovementAtStorage {
            get {
                return this.excessMovementAtStorageField;
            }
            set {
                this.excessMovementAtStorageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType PoorPrecisionsWarning {
            get {
                return this.poorPrecisionsWarningField;
            }
            set {
                this.poorPrecisionsWarningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType PoorPrecisionsAtStorage {
            get {
                return this.poorPrecisionsAtStorageField;
            }
            set {
                this.poorPrecisionsAtStorageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType MagneticDisturbanceWarning {
            get {
                return this.magneticDisturbanceWarningField;
            }
            set {
                this.magneticDisturbanceWarningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType MagneticDisturbanceAtStorage {
            get {
                return this.magneticDisturbanceAtStorageField;
            }
            set {
                this.magneticDisturbanceAtStorageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType BadEnvironmentWarning {
            get {
                return this.badEnvironmentWarningField;
            }
            set {
                this.badEnvironmentWarningField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public qualityWarningType BadEnvironmentAtStorage {
            get {
                return this.badEnvironmentAtStorageField;
            }
            set {
                this.badEnvironmentAtStorageField = value;
            }
        }

        public bool ExcessTiltWarningSpecified {
            get { return !object.Equals(this.excessTiltWarningField, null); }
        }

        public bool ExcessTiltAtStorageSpecified {
            get { return !object.Equals(this.excessTiltAtStorageField, null); }
        }

        public bool ExcessMovementWarningSpecified {
            get { return !object.Equals(this.excessMovementWarningField, null); }
        }

        public bool ExcessMovementAtStorageSpecified {
            get { return !object.Equals(this.excessMovementAtStorageField, null); }
        }

        public bool PoorPrecisionsWarningSpecified {
            get { return !object.Equals(this.poorPrecisionsWarningField, null); }
        }

        public bool PoorPrecisionsAtStorageSpecified {
            get { return !object.Equals(this.poorPrecisionsAtStorageField, null); }
        }

        public bool MagneticDisturbanceWarningSpecified {
            get { return !object.Equals(this.magneticDisturbanceWarningField, null); }
        }

        public bool MagneticDisturbanceAtStorageSpecified {
            get { return !object.Equals(this.magneticDisturbanceAtStorageField, null); }
        }

        public bool BadEnvironmentWarningSpecified {
            get { return !object.Equals(this.badEnvironmentWarningField, null); }
        }

        public bool BadEnvironmentAtStorageSpecified {
            get { return !object.Equals(this.badEnvironmentAtStorageField, null); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class QualityControl1 {
        
        private string minimumNumberOfSatellitesField;
        
        private string minGPSSVsField;
        
        private string minGLONASSSVsField;
        
        private string minGalileoSVsField;
        
        private string minQZSSSVsField;

        private string minBeiDouSVsField;
        
        private string numberOfSatellitesField;
        
        private string numGPSSVsField;
        
        private string numGLONASSSVsField;
        
        private string numGalileoSVsField;
        
        private string numQZSSSVsField;

        private string numBeiDouSVsField;
        
        private booleanType relativeDOPsField;
        
        private string pDOPField;
        
        private string gDOPField;
        
        private string hDOPField;
        
        private string vDOPField;
        
        private string pDOP_AtStoreField;
        
        private string gDOP_AtStoreField;
        
        private string hDOP_AtStoreField;
        
        private string vDOP_AtStoreField;
        
        private string rMSField;
        
        private string numberOfPositionsUsedField;
        
        private string horizontalStandardDeviationField;
        
        private string verticalStandardDeviationField;
        
        private GPSTimeType startTimeField;
        
        private GPSTimeType endTimeField;
        
        private monitorStatusType monitorStatusField;
        
        private string rTCMAgeField;
        
        private Warnings warningsField;

        public QualityControl1() {
        }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string MinimumNumberOfSatellites {
            get {
                return this.minimumNumberOfSatellitesField;
            }
            set {
                this.minimumNumberOfSatellitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string MinGPSSVs {
            get {
                return this.minGPSSVsField;
            }
            set {
                this.minGPSSVsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string MinGLONASSSVs {
            get {
                return this.minGLONASSSVsField;
            }
            set {
                this.minGLONASSSVsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string MinGalileoSVs {
            get {
                return this.minGalileoSVsField;
            }
            set {
                this.minGalileoSVsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string MinQZSSSVs {
            get {
                return this.minQZSSSVsField;
            }
            set {
                this.minQZSSSVsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string MinBeiDouSVs {
            get {
                return this.minBeiDouSVsField;
            }
            set {
                this.minBeiDouSVsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfSatellites {
            get {
                return this.numberOfSatellitesField;
            }
            set {
                this.numberOfSatellitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumGPSSVs {
            get {
                return this.numGPSSVsField;
            }
            set {
                this.numGPSSVsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumGLONASSSVs {
            get {
                return this.numGLONASSSVsField;
            }
            set {
                this.numGLONASSSVsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumGalileoSVs {
            get {
                return this.numGalileoSVsField;
            }
            set {
                this.numGalileoSVsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumQZSSSVs {
            get {
                return this.numQZSSSVsField;
            }
            set {
                this.numQZSSSVsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumBeiDouSVs {
            get {
                return this.numBeiDouSVsField;
            }
            set {
                this.numBeiDouSVsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType RelativeDOPs {
            get {
                return this.relativeDOPsField;
            }
            set {
                this.relativeDOPsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PDOP {
            get {
                return this.pDOPField;
            }
            set {
                this.pDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GDOP {
            get {
                return this.gDOPField;
            }
            set {
                this.gDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HDOP {
            get {
                return this.hDOPField;
            }
            set {
                this.hDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VDOP {
            get {
                return this.vDOPField;
            }
            set {
                this.vDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PDOP_AtStore {
            get {
                return this.pDOP_AtStoreField;
            }
            set {
                this.pDOP_AtStoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GDOP_AtStore {
            get {
                return this.gDOP_AtStoreField;
            }
            set {
                this.gDOP_AtStoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HDOP_AtStore {
            get {
                return this.hDOP_AtStoreField;
            }
            set {
                this.hDOP_AtStoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VDOP_AtStore {
            get {
                return this.vDOP_AtStoreField;
            }
            set {
                this.vDOP_AtStoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RMS {
            get {
                return this.rMSField;
            }
            set {
                this.rMSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfPositionsUsed {
            get {
                return this.numberOfPositionsUsedField;
            }
            set {
                this.numberOfPositionsUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalStandardDeviation {
            get {
                return this.horizontalStandardDeviationField;
            }
            set {
                this.horizontalStandardDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalStandardDeviation {
            get {
                return this.verticalStandardDeviationField;
            }
            set {
                this.verticalStandardDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GPSTimeType StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GPSTimeType EndTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public monitorStatusType MonitorStatus {
            get {
                return this.monitorStatusField;
            }
            set {
                this.monitorStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RTCMAge {
            get {
                return this.rTCMAgeField;
            }
            set {
                this.rTCMAgeField = value;
            }
        }
        
        public Warnings Warnings {
            get {
                return this.warningsField;
            }
            set {
                this.warningsField = value;
            }
        }

        public bool MinimumNumberOfSatellitesSpecified {
            get { return !object.Equals(this.minimumNumberOfSatellitesField, null); }
        }

        public bool MinGPSSVsSpecified {
            get { return !object.Equals(this.minGPSSVsField, null); }
        }

        public bool MinGLONASSSVsSpecified {
            get { return !object.Equals(this.minGLONASSSVsField, null); }
        }

        public bool MinGalileoSVsSpecified {
            get { return !object.Equals(this.minGalileoSVsField, null); }
        }

        public bool MinQZSSSVsSpecified {
            get { return !object.Equals(this.minQZSSSVsField, null); }
        }

        public bool MinBeiDouSVsSpecified {
            get { return !object.Equals(this.minBeiDouSVsField, null); }
        }

        public bool NumberOfSatellitesSpecified {
            get { return !object.Equals(this.numberOfSatellitesField, null); }
        }

        public bool NumGPSSVsSpecified {
            get { return !object.Equals(this.numGPSSVsField, null); }
        }

        public bool NumGLONASSSVsSpecified {
            get { return !object.Equals(this.numGLONASSSVsField, null); }
        }

        public bool NumGalileoSVsSpecified {
            get { return !object.Equals(this.numGalileoSVsField, null); }
        }

        public bool NumQZSSSVsSpecified {
            get { return !object.Equals(this.numQZSSSVsField, null); }
        }

        public bool NumBeiDouSVsSpecified {
            get { return !object.Equals(this.numBeiDouSVsField, null); }
        }

        public bool RelativeDOPsSpecified {
            get { return !object.Equals(this.relativeDOPsField, null); }
        }

        public bool PDOPSpecified {
            get { return !object.Equals(this.pDOPField, null); }
        }

        public bool GDOPSpecified {
            get { return !object.Equals(this.gDOPField, null); }
        }

        public bool HDOPSpecified {
            get { return !object.Equals(this.hDOPField, null); }
        }

        public bool VDOPSpecified {
            get { return !object.Equals(this.vDOPField, null); }
        }

        public bool PDOP_AtStoreSpecified {
            get { return !object.Equals(this.pDOP_AtStoreField, null); }
        }

        public bool GDOP_AtStoreSpecified {
            get { return !object.Equals(this.gDOP_AtStoreField, null); }
        }

        public bool HDOP_AtStoreSpecified {
            get { return !object.Equals(this.hDOP_AtStoreField, null); }
        }

        public bool VDOP_AtStoreSpecified {
            get { return !object.Equals(this.vDOP_AtStoreField, null); }
        }

        public bool RMSSpecified {
            get { return !object.Equals(this.rMSField, null); }
        }

        public bool NumberOfPositionsUsedSpecified {
            get { return !object.Equals(this.numberOfPositionsUsedField, null); }
        }

        public bool HorizontalStandardDeviationSpecified {
            get { return !object.Equals(this.horizontalStandardDeviationField, null); }
        }

        public bool VerticalStandardDeviationSpecified {
            get { return !object.Equals(this.verticalStandardDeviationField, null); }
        }

        public bool StartTimeSpecified {
            get { return !object.Equals(this.startTimeField, null); }
        }

        public bool EndTimeSpecified {
            get { return !object.Equals(this.endTimeField, null); }
        }

        public bool MonitorStatusSpecified {
            get { return !object.Equals(this.monitorStatusField, null); }
        }

        public bool RTCMAgeSpecified {
            get { return !object.Equals(this.rTCMAgeField, null); }
        }

        public bool WarningsSpecified {
            get { return !object.Equals(this.warningsField, null); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GPSTimeType {
        
        private string gPSWeekField;
        
        private double secondsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string GPSWeek {
            get {
                return this.gPSWeekField;
            }
            set {
                this.gPSWeekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Seconds {
            get {
                return this.secondsField;
            }
            set {
                this.secondsField = value;
            }
        }

        public bool GPSWeekSpecified {
            get { return !object.Equals(this.gPSWeekField, null); }
        }

        public bool SecondsSpecified {
            get { return !object.Equals(this.secondsField, null); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class QualityControl2 {
        
        private string numberOfSatellitesField;
        
        private double errorScaleField;
        
        private double vCVxxField;
        
        private bool vCVxxFieldSpecified;
        
        private double vCVxyField;
        
        private bool vCVxyFieldSpecified;
        
        private double vCVxzField;
        
        private bool vCVxzFieldSpecified;
        
        private double vCVyyField;
        
        private bool vCVyyFieldSpecified;
        
        private double vCVyzField;
        
        private bool vCVyzFieldSpecified;
        
        private double vCVzzField;
        
        private bool vCVzzFieldSpecified;
        
        private double unitVarianceField;
        
        private bool unitVarianceFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfSatellites {
            get {
                return this.numberOfSatellitesField;
            }
            set {
                this.numberOfSatellitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ErrorScale {
            get {
                return this.errorScaleField;
            }
            set {
                this.errorScaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VCVxx {
            get {
                return this.vCVxxField;
            }
            set {
                this.vCVxxField = value;
                this.vCVxxFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VCVxy {
            get {
                return this.vCVxyField;
            }
            set {
                this.vCVxyField = value;
                this.vCVxyFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VCVxz {
            get {
                return this.vCVxzField;
            }
            set {
                this.vCVxzField = value;
                this.vCVxzFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VCVyy {
            get {
                return this.vCVyyField;
            }
            set {
                this.vCVyyField = value;
                this.vCVyyFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VCVyz {
            get {
                return this.vCVyzField;
            }
            set {
                this.vCVyzField = value;
                this.vCVyzFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VCVzz {
            get {
                return this.vCVzzField;
            }
            set {
                this.vCVzzField = value;
                this.vCVzzFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double UnitVariance {
            get {
                return this.unitVarianceField;
            }
            set {
                this.unitVarianceField = value;
                this.unitVarianceFieldSpecified = true;
            }
        }

        public bool NumberOfSatellitesSpecified {
            get { return !object.Equals(this.numberOfSatellitesField, null); }
        }

        public bool ErrorScaleSpecified {
            get { return !object.Equals(this.errorScaleField, null); }
        }

        public bool VCVxxSpecified {
            get { return this.vCVxxFieldSpecified; }
        }

        public bool VCVxySpecified {
            get { return this.vCVxyFieldSpecified; }
        }

        public bool VCVxzSpecified {
            get { return this.vCVxzFieldSpecified; }
        }

        public bool VCVyySpecified {
            get { return this.vCVyyFieldSpecified; }
        }

        public bool VCVyzSpecified {
            get { return this.vCVyzFieldSpecified; }
        }

        public bool VCVzzSpecified {
            get { return this.vCVzzFieldSpecified; }
        }

        public bool UnitVarianceSpecified {
            get { return this.unitVarianceFieldSpecified; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class QualityControl3 {
        
        private double sigmaNorthField;
        
        private double sigmaEastField;
        
        private double sigmaElevationField;
        
        private double covarianceNorthEastField;
        
        private double semiMajorAxisField;
        
        private double semiMinorAxisField;
        
        private double orientationField;
        
        private double unitVarianceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SigmaNorth {
            get {
                return this.sigmaNorthField;
            }
            set {
                this.sigmaNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SigmaEast {
            get {
                return this.sigmaEastField;
            }
            set {
                this.sigmaEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SigmaElevation {
            get {
                return this.sigmaElevationField;
            }
            set {
                this.sigmaElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double CovarianceNorthEast {
            get {
                return this.covarianceNorthEastField;
            }
            set {
                this.covarianceNorthEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SemiMajorAxis {
            get {
                return this.semiMajorAxisField;
            }
            set {
                this.semiMajorAxisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SemiMinorAxis {
            get {
                return this.semiMinorAxisField;
            }
            set {
                this.semiMinorAxisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Orientation {
            get {
                return this.orientationField;
            }
            set {
                this.orientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double UnitVariance {
            get {
                return this.unitVarianceField;
            }
            set {
                this.unitVarianceField = value;
            }
        }

        public bool SigmaNorthSpecified {
            get { return !object.Equals(this.sigmaNorthField, null); }
        }

        public bool SigmaEastSpecified {
            get { return !object.Equals(this.sigmaEastField, null); }
        }

        public bool SigmaElevationSpecified {
            get { return !object.Equals(this.sigmaElevationField, null); }
        }

        public bool CovarianceNorthEastSpecified {
            get { return !object.Equals(this.covarianceNorthEastField, null); }
        }

        public bool SemiMajorAxisSpecified {
            get { return !object.Equals(this.semiMajorAxisField, null); }
        }

        public bool SemiMinorAxisSpecified {
            get { return !object.Equals(this.semiMinorAxisField, null); }
        }

        public bool OrientationSpecified {
            get { return !object.Equals(this.orientationField, null); }
        }

        public bool UnitVarianceSpecified {
            get { return !object.Equals(this.unitVarianceField, null); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ResectionStandardErrors {
        
        private string northStandardErrorField;
        
        private string eastStandardErrorField;
        
        private string elevationStandardErrorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NorthStandardError {
            get {
                return this.northStandardErrorField;
            }
            set {
                this.northStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EastStandardError {
            get {
                return this.eastStandardErrorField;
            }
            set {
                this.eastStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ElevationStandardError {
            get {
                return this.elevationStandardErrorField;
            }
            set {
                this.elevationStandardErrorField = value;
            }
        }

        public bool NorthStandardErrorSpecified {
            get { return !object.Equals(this.northStandardErrorField, null); }
        }

        public bool EastStandardErrorSpecified {
            get { return !object.Equals(this.eastStandardErrorField, null); }
        }

        public bool ElevationStandardErrorSpecified {
            get { return !object.Equals(this.elevationStandardErrorField, null); }
        }
    }
}
