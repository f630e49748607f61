using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLSurveyInstrumentSetupScan {
        
        private HexagonLandXMLSurveyInstrumentSetupScanScanDefinition scanDefinitionField;
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        
        private Scan3DTransformationType scan3DTransformationField;
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRef1Field;
        
        private string nameField;
        
        private string tpsCorrectionRefField;
        
        private string stateField;
        
        private long numberPointsField;
        
        private bool numberPointsFieldSpecified;
        
        private string boundingBoxField;
        
        private string descriptionField;
        
        private System.DateTime timeCreatedField;
        
        private bool timeCreatedFieldSpecified;
        
        private System.DateTime timeModifiedField;
        
        private bool timeModifiedFieldSpecified;
        
        private System.DateTime timeStartedField;
        
        private bool timeStartedFieldSpecified;
        
        private System.DateTime timeEndedField;
        
        private bool timeEndedFieldSpecified;
        
        private string panoramaImageField;
        
        private long maxSNRField;
        
        private bool maxSNRFieldSpecified;
        
        private long minSNRField;
        
        private bool minSNRFieldSpecified;
        
        private long maxIntensityField;
        
        private bool maxIntensityFieldSpecified;
        
        private long minIntensityField;
        
        private bool minIntensityFieldSpecified;
        
        private double maxDistanceField;
        
        private bool maxDistanceFieldSpecified;
        
        private double minDistanceField;
        
        private bool minDistanceFieldSpecified;
        
        private double maxEastingField;
        
        private bool maxEastingFieldSpecified;
        
        private double minEastingField;
        
        private bool minEastingFieldSpecified;
        
        private double maxNorthingField;
        
        private bool maxNorthingFieldSpecified;
        
        private double minNorthingField;
        
        private bool minNorthingFieldSpecified;
        
        private double maxElevationField;
        
        private bool maxElevationFieldSpecified;
        
        private double minElevationField;
        
        private bool minElevationFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLSurveyInstrumentSetupScanScanDefinition ScanDefinition {
            get {
                return this.scanDefinitionField;
            }
            set {
                this.scanDefinitionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=1)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Scan3DTransformationType Scan3DTransformation {
            get {
                return this.scan3DTransformationField;
            }
            set {
                this.scan3DTransformationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=3)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef1 {
            get {
                return this.docFileRef1Field;
            }
            set {
                this.docFileRef1Field = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string tpsCorrectionRef {
            get {
                return this.tpsCorrectionRefField;
            }
            set {
                this.tpsCorrectionRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long NumberPoints {
            get {
                return this.numberPointsField;
            }
            set {
                this.numberPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberPointsSpecified {
            get {
                return this.numberPointsFieldSpecified;
            }
            set {
                this.numberPointsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BoundingBox {
            get {
                return this.boundingBoxField;
            }
            set {
                this.boundingBoxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeCreated {
            get {
                return this.timeCreatedField;
            }
            set {
                this.timeCreatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeCreatedSpecified {
            get {
                return this.timeCreatedFieldSpecified;
            }
            set {
                this.timeCreatedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeModified {
            get {
                return this.timeModifiedField;
            }
            set {
                this.timeModifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeModifiedSpecified {
            get {
                return this.timeModifiedFieldSpecified;
            }
            set {
                this.timeModifiedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStarted {
            get {
                return this.timeStartedField;
            }
            set {
                this.timeStartedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeStartedSpecified {
            get {
                return this.timeStartedFieldSpecified;
            }
            set {
                this.timeStartedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeEnded {
            get {
                return this.timeEndedField;
            }
            set {
                this.timeEndedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeEndedSpecified {
            get {
                return this.timeEndedFieldSpecified;
            }
            set {
                this.timeEndedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string PanoramaImage {
            get {
                return this.panoramaImageField;
            }
            set {
                this.panoramaImageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MaxSNR {
            get {
                return this.maxSNRField;
            }
            set {
                this.maxSNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxSNRSpecified {
            get {
                return this.maxSNRFieldSpecified;
            }
            set {
                this.maxSNRFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MinSNR {
            get {
                return this.minSNRField;
            }
            set {
                this.minSNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinSNRSpecified {
            get {
                return this.minSNRFieldSpecified;
            }
            set {
                this.minSNRFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MaxIntensity {
            get {
                return this.maxIntensityField;
            }
            set {
                this.maxIntensityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxIntensitySpecified {
            get {
                return this.maxIntensityFieldSpecified;
            }
            set {
                this.maxIntensityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MinIntensity {
            get {
                return this.minIntensityField;
            }
            set {
                this.minIntensityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinIntensitySpecified {
            get {
                return this.minIntensityFieldSpecified;
            }
            set {
                this.minIntensityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxDistance {
            get {
                return this.maxDistanceField;
            }
            set {
                this.maxDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxDistanceSpecified {
            get {
                return this.maxDistanceFieldSpecified;
            }
            set {
                this.maxDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinDistance {
            get {
                return this.minDistanceField;
            }
            set {
                this.minDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinDistanceSpecified {
            get {
                return this.minDistanceFieldSpecified;
            }
            set {
                this.minDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxEasting {
            get {
                return this.maxEastingField;
            }
            set {
                this.maxEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxEastingSpecified {
            get {
                return this.maxEastingFieldSpecified;
            }
            set {
                this.maxEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinEasting {
            get {
                return this.minEastingField;
            }
            set {
                this.minEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinEastingSpecified {
            get {
                return this.minEastingFieldSpecified;
            }
            set {
                this.minEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxNorthing {
            get {
                return this.maxNorthingField;
            }
            set {
                this.maxNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxNorthingSpecified {
            get {
                return this.maxNorthingFieldSpecified;
            }
            set {
                this.maxNorthingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinNorthing {
            get {
                return this.minNorthingField;
            }
            set {
                this.minNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinNorthingSpecified {
            get {
                return this.minNorthingFieldSpecified;
            }
            set {
                this.minNorthingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxElevation {
            get {
                return this.maxElevationField;
            }
            set {
                this.maxElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxElevationSpecified {
            get {
                return this.maxElevationFieldSpecified;
            }
            set {
                this.maxElevationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinElevation {
            get {
                return this.minElevationField;
            }
            set {
                this.minElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinElevationSpecified {
            get {
                return this.minElevationFieldSpecified;
            }
            set {
                this.minElevationFieldSpecified = value;
            }
        }

        private string panoramaImageRefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PanoramaImageRef {
            get {
                return this.panoramaImageRefField;
            }
            set {
                this.panoramaImageRefField = value;
            }
        }

        private double noPtsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double NoPts {
            get {
                return this.noPtsField;
            }
            set {
                this.noPtsField = value;
            }
        }

        private bool noPtsSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NoPtsSpecified {
            get {
                return this.noPtsSpecifiedField;
            }
            set {
                this.noPtsSpecifiedField = value;
            }
        }

        private Scan3DTransformationType transformationMatrixField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Scan3DTransformationType TransformationMatrix {
            get {
                return this.transformationMatrixField;
            }
            set {
                this.transformationMatrixField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLSurveyInstrumentSetupScanScanDefinition {
        
        private ScanArea itemField;
        
        private ItemChoiceType itemElementNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ScanAreaRectangular", typeof(ScanArea), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ScanAreaPolygon", typeof(ScanArea), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ScanAreaLine", typeof(ScanArea), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ScanAreaHzV", typeof(ScanArea), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ScanAreaFullDome", typeof(ScanArea), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public ScanArea Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
}
