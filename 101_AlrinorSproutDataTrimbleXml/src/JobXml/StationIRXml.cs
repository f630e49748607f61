namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class AtmosphereRecord {
        
        private string pressureField;
        
        private string temperatureField;
        
        private string pPMField;
        
        private booleanType applyEarthCurvatureCorrectionField;
        
        private booleanType applyRefractionCorrectionField;
        
        private double refractionCoefficientField;
        
        private pressureDetailsFromType pressureInputMethodField;
        
        private booleanType applyPPMToRawDistancesField;
        
        private bool applyPPMToRawDistancesFieldSpecified;
        
        private string[] notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Pressure {
            get {
                return this.pressureField;
            }
            set {
                this.pressureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Temperature {
            get {
                return this.temperatureField;
            }
            set {
                this.temperatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PPM {
            get {
                return this.pPMField;
            }
            set {
                this.pPMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType ApplyEarthCurvatureCorrection {
            get {
                return this.applyEarthCurvatureCorrectionField;
            }
            set {
                this.applyEarthCurvatureCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType ApplyRefractionCorrection {
            get {
                return this.applyRefractionCorrectionField;
            }
            set {
                this.applyRefractionCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RefractionCoefficient {
            get {
                return this.refractionCoefficientField;
            }
            set {
                this.refractionCoefficientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public pressureDetailsFromType PressureInputMethod {
            get {
                return this.pressureInputMethodField;
            }
            set {
                this.pressureInputMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType ApplyPPMToRawDistances {
            get {
                return this.applyPPMToRawDistancesField;
            }
            set {
                this.applyPPMToRawDistancesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplyPPMToRawDistancesSpecified {
            get {
                return this.applyPPMToRawDistancesFieldSpecified;
            }
            set {
                this.applyPPMToRawDistancesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Note", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }

        /// <remarks/>
        public bool PressureSpecified
        {
            get
            {
                return !object.Equals(this.pressureField, null);
            }
        }
        /// <remarks/>
        public bool TemperatureSpecified
        {
            get
            {
                return !object.Equals(this.temperatureField, null);
            }
        }
        /// <remarks/>
        public bool PPMSpecified
        {
            get
            {
                return !object.Equals(this.pPMField, null);
            }
        }
        /// <remarks/>
        public bool ApplyEarthCurvatureCorrectionSpecified
        {
            get
            {
                return !object.Equals(this.applyEarthCurvatureCorrectionField, null);
            }
        }
        /// <remarks/>
        public bool ApplyRefractionCorrectionSpecified
        {
            get
            {
                return !object.Equals(this.applyRefractionCorrectionField, null);
            }
        }
        /// <remarks/>
        public bool RefractionCoefficientSpecified
        {
            get
            {
                return !object.Equals(this.refractionCoefficientField, null);
            }
        }
        /// <remarks/>
        public bool PressureInputMethodSpecified
        {
            get
            {
                return !object.Equals(this.pressureInputMethodField, null);
            }
        }
        /// <remarks/>
        public bool NotesSpecified
        {
            get
            {
                return !object.Equals(this.notesField, null);
            }
        }
        /// <remarks/>
        public bool TimeStampSpecified
        {
            get
            {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class StationRecord {
        
        private string stationNameField;
        
        private string theodoliteHeightField;
        
        private rawInstTargetHeightType rawTheodoliteHeightField;
        
        private string instrumentIDField;
        
        private string atmosphereIDField;
        
        private string numberOfBacksightMeasurementsField;
        
        private string numberOfBacksightPointsField;
        
        private double scaleFactorField;
        
        private scaleType scaleTypeField;
        
        private string scaleFactorStandardErrorField;
        
        private stationType stationTypeField;
        
        private string[] notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;

        public StationRecord()
        {
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StationName {
            get {
                return this.stationNameField;
            }
            set {
                this.stationNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TheodoliteHeight {
            get {
                return this.theodoliteHeightField;
            }
            set {
                this.theodoliteHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public rawInstTargetHeightType RawTheodoliteHeight {
            get {
                return this.rawTheodoliteHeightField;
            }
            set {
                this.rawTheodoliteHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentID {
            get {
                return this.instrumentIDField;
            }
            set {
                this.instrumentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AtmosphereID {
            get {
                return this.atmosphereIDField;
            }
            set {
                this.atmosphereIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfBacksightMeasurements {
            get {
                return this.numberOfBacksightMeasurementsField;
            }
            set {
                this.numberOfBacksightMeasurementsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfBacksightPoints {
            get {
                return this.numberOfBacksightPointsField;
            }
            set {
                this.numberOfBacksightPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ScaleFactor {
            get {
                return this.scaleFactorField;
            }
            set {
                this.scaleFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public scaleType ScaleType {
            get {
                return this.scaleTypeField;
            }
            set {
                this.scaleTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ScaleFactorStandardError {
            get {
                return this.scaleFactorStandardErrorField;
            }
            set {
                this.scaleFactorStandardErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public stationType StationType {
            get {
                return this.stationTypeField;
            }
            set {
                this.stationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Note", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        /// <remarks/>
        public bool StationNameSpecified
        {
            get
            {
                return !object.Equals(this.stationNameField, null);
            }
        }
        
        /// <remarks/>
        public bool TheodoliteHeightSpecified
        {
            get
            {
                return !object.Equals(this.theodoliteHeightField, null);
            }
        }
        
        /// <remarks/>
        public bool RawTheodoliteHeightSpecified
        {
            get
            {
                return !object.Equals(this.rawTheodoliteHeightField, null);
            }
        }
        
        /// <remarks/>
        public bool InstrumentIDSpecified
        {
            get
            {
                return !object.Equals(this.instrumentIDField, null);
            }
        }
        
        /// <remarks/>
        public bool AtmosphereIDSpecified
        {
            get
            {
                return !object.Equals(this.atmosphereIDField, null);
            }
        }
        
        /// <remarks/>
        public bool NumberOfBacksightMeasurementsSpecified
        {
            get
            {
                return !object.Equals(this.numberOfBacksightMeasurementsField, null);
            }
        }
        
        /// <remarks/>
        public bool NumberOfBacksightPointsSpecified
        {
            get
            {
                return !object.Equals(this.numberOfBacksightPointsField, null);
            }
        }
        
        /// <remarks/>
        public bool ScaleFactorSpecified
        {
            get
            {
                return !object.Equals(this.scaleFactorField, null);
            }
        }
        
        /// <remarks/>
        public bool ScaleTypeSpecified
        {
            get
            {
                return !object.Equals(this.scaleTypeField, null);
            }
        }
        
        /// <remarks/>
        public bool ScaleFactorStandardErrorSpecified
        {
            get
            {
                return !object.Equals(this.scaleFactorStandardErrorField, null);
            }
        }
        
        /// <remarks/>
        public bool StationTypeSpecified
        {
            get
            {
                return !object.Equals(this.stationTypeField, null);
            }
        }
        
        /// <remarks/>
        public bool NotesSpecified
        {
            get
            {
                return !object.Equals(this.notesField, null);
            }
        }
        
        /// <remarks/>
        public bool TimeStampSpecified
        {
            get
            {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class rawInstTargetHeightType {
        
        private instTargetMeasurementMethodType measurementMethodField;
        
        private string measuredHeightField;
        
        private double horizontalOffsetField;
        
        private double verticalOffsetField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public instTargetMeasurementMethodType MeasurementMethod {
            get {
                return this.measurementMethodField;
            }
            set {
                this.measurementMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MeasuredHeight {
            get {
                return this.measuredHeightField;
            }
            set {
                this.measuredHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double HorizontalOffset {
            get {
                return this.horizontalOffsetField;
            }
            set {
                this.horizontalOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VerticalOffset {
            get {
                return this.verticalOffsetField;
            }
            set {
                this.verticalOffsetField = value;
            }
        }

        /// <remarks/>
        public bool MeasurementMethodSpecified
        {
            get
            {
                return !object.Equals(this.measurementMethodField, null);
            }
        }
        /// <remarks/>
        public bool MeasuredHeightSpecified
        {
            get
            {
                return !object.Equals(this.measuredHeightField, null);
            }
        }
        /// <remarks/>
        public bool HorizontalOffsetSpecified
        {
            get
            {
                return !object.Equals(this.horizontalOffsetField, null);
            }
        }
        /// <remarks/>
        public bool VerticalOffsetSpecified
        {
            get
            {
                return !object.Equals(this.verticalOffsetField, null);
            }
        }
    }
}
