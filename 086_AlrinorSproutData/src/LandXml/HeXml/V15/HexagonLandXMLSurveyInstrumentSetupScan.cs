#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;


    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetupScan {
        
        private HexagonLandXMLSurveyInstrumentSetupScanScanDefinition scanDefinitionField;
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        
        private Scan3DTransformationType scan3DTransformationField;
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRef1Field;
        
        private string nameField;
        
        private string stateField;
        
        private long? numberPointsField;
        
        private string boundingBoxField;
        
        private string descriptionField;
        
        private System.DateTime? timeCreatedField;
        
        private System.DateTime? timeModifiedField;
        
        private System.DateTime? timeStartedField;
        
        private System.DateTime? timeEndedField;
        
        private string panoramaImageField;
        
        private long? maxSNRField;
        
        private long? minSNRField;
        
        private long? maxIntensityField;
        
        private long? minIntensityField;
        
        private double? maxDistanceField;
        
        private double? minDistanceField;
        
        private double? maxEastingField;
        
        private double? minEastingField;
        
        private double? maxNorthingField;
        
        private double? minNorthingField;
        
        private double? maxElevationField;
        
        private double? minElevationField;
        
        public HexagonLandXMLSurveyInstrumentSetupScan() {
            this.scan3DTransformationField = new Scan3DTransformationType();
            this.scanDefinitionField = new HexagonLandXMLSurveyInstrumentSetupScanScanDefinition();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLSurveyInstrumentSetupScanScanDefinition ScanDefinition {
            get {
                return this.scanDefinitionField;
            }
            set {
                this.scanDefinitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=1)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Scan3DTransformationType Scan3DTransformation {
            get {
                return this.scan3DTransformationField;
            }
            set {
                this.scan3DTransformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=3)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef1 {
            get {
                return this.docFileRef1Field;
            }
            set {
                this.docFileRef1Field = value;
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
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long NumberPoints {
            get {
                if (this.numberPointsField.HasValue) {
                    return this.numberPointsField.Value;
                }
                else {
                    return 0L;
                }
            }
            set {
                this.numberPointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberPointsSpecified {
            get {
                return this.numberPointsField.HasValue;
            }
            set {
                if (!value) {
                    this.numberPointsField = default(long?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BoundingBox {
            get {
                return this.boundingBoxField;
            }
            set {
                this.boundingBoxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeCreated {
            get {
                if (this.timeCreatedField.HasValue) {
                    return this.timeCreatedField.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this.timeCreatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeCreatedSpecified {
            get {
                return this.timeCreatedField.HasValue;
            }
            set {
                if (!value) {
                    this.timeCreatedField = default(System.DateTime?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeModified {
            get {
                if (this.timeModifiedField.HasValue) {
                    return this.timeModifiedField.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this.timeModifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeModifiedSpecified {
            get {
                return this.timeModifiedField.HasValue;
            }
            set {
                if (!value) {
                    this.timeModifiedField = default(System.DateTime?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStarted {
            get {
                if (this.timeStartedField.HasValue) {
                    return this.timeStartedField.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this.timeStartedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeStartedSpecified {
            get {
                return this.timeStartedField.HasValue;
            }
            set {
                if (!value) {
                    this.timeStartedField = default(System.DateTime?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeEnded {
            get {
                if (this.timeEndedField.HasValue) {
                    return this.timeEndedField.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this.timeEndedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeEndedSpecified {
            get {
                return this.timeEndedField.HasValue;
            }
            set {
                if (!value) {
                    this.timeEndedField = default(System.DateTime?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string PanoramaImage {
            get {
                return this.panoramaImageField;
            }
            set {
                this.panoramaImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MaxSNR {
            get {
                if (this.maxSNRField.HasValue) {
                    return this.maxSNRField.Value;
                }
                else {
                    return 0L;
                }
            }
            set {
                this.maxSNRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxSNRSpecified {
            get {
                return this.maxSNRField.HasValue;
            }
            set {
                if (!value) {
                    this.maxSNRField = default(long?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MinSNR {
            get {
                if (this.minSNRField.HasValue) {
                    return this.minSNRField.Value;
                }
                else {
                    return 0L;
                }
            }
            set {
                this.minSNRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinSNRSpecified {
            get {
                return this.minSNRField.HasValue;
            }
            set {
                if (!value) {
                    this.minSNRField = default(long?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MaxIntensity {
            get {
                if (this.maxIntensityField.HasValue) {
                    return this.maxIntensityField.Value;
                }
                else {
                    return 0L;
                }
            }
            set {
                this.maxIntensityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxIntensitySpecified {
            get {
                return this.maxIntensityField.HasValue;
            }
            set {
                if (!value) {
                    this.maxIntensityField = default(long?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MinIntensity {
            get {
                if (this.minIntensityField.HasValue) {
                    return this.minIntensityField.Value;
                }
                else {
                    return 0L;
                }
            }
            set {
                this.minIntensityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinIntensitySpecified {
            get {
                return this.minIntensityField.HasValue;
            }
            set {
                if (!value) {
                    this.minIntensityField = default(long?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxDistance {
            get {
                if (this.maxDistanceField.HasValue) {
                    return this.maxDistanceField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.maxDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxDistanceSpecified {
            get {
                return this.maxDistanceField.HasValue;
            }
            set {
                if (!value) {
                    this.maxDistanceField = default(double?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinDistance {
            get {
                if (this.minDistanceField.HasValue) {
                    return this.minDistanceField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.minDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinDistanceSpecified {
            get {
                return this.minDistanceField.HasValue;
            }
            set {
                if (!value) {
                    this.minDistanceField = default(double?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxEasting {
            get {
                if (this.maxEastingField.HasValue) {
                    return this.maxEastingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.maxEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxEastingSpecified {
            get {
                return this.maxEastingField.HasValue;
            }
            set {
                if (!value) {
                    this.maxEastingField = default(double?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinEasting {
            get {
                if (this.minEastingField.HasValue) {
                    return this.minEastingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.minEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinEastingSpecified {
            get {
                return this.minEastingField.HasValue;
            }
            set {
                if (!value) {
                    this.minEastingField = default(double?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxNorthing {
            get {
                if (this.maxNorthingField.HasValue) {
                    return this.maxNorthingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.maxNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxNorthingSpecified {
            get {
                return this.maxNorthingField.HasValue;
            }
            set {
                if (!value) {
                    this.maxNorthingField = default(double?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinNorthing {
            get {
                if (this.minNorthingField.HasValue) {
                    return this.minNorthingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.minNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinNorthingSpecified {
            get {
                return this.minNorthingField.HasValue;
            }
            set {
                if (!value) {
                    this.minNorthingField = default(double?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxElevation {
            get {
                if (this.maxElevationField.HasValue) {
                    return this.maxElevationField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.maxElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxElevationSpecified {
            get {
                return this.maxElevationField.HasValue;
            }
            set {
                if (!value) {
                    this.maxElevationField = default(double?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinElevation {
            get {
                if (this.minElevationField.HasValue) {
                    return this.minElevationField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.minElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinElevationSpecified {
            get {
                return this.minElevationField.HasValue;
            }
            set {
                if (!value) {
                    this.minElevationField = default(double?);
                }
            }
        }
    }
}
#pragma warning restore 1591
