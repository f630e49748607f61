using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.Xml;


    [GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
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
        
        [XmlElement(Order=0)]
        public HexagonLandXMLSurveyInstrumentSetupScanScanDefinition ScanDefinition {
            get {
                return this.scanDefinitionField;
            }
            set {
                this.scanDefinitionField = value;
            }
        }
        
        [XmlElement(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=1)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        [XmlElement(Order=2)]
        public Scan3DTransformationType Scan3DTransformation {
            get {
                return this.scan3DTransformationField;
            }
            set {
                this.scan3DTransformationField = value;
            }
        }
        
        [XmlElement("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=3)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef1 {
            get {
                return this.docFileRef1Field;
            }
            set {
                this.docFileRef1Field = value;
            }
        }
        
        [XmlAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlAttribute(DataType="integer")]
        public string tpsCorrectionRef {
            get {
                return this.tpsCorrectionRefField;
            }
            set {
                this.tpsCorrectionRefField = value;
            }
        }
        
        [XmlAttribute()]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [XmlAttribute()]
        public long NumberPoints {
            get {
                return this.numberPointsField;
            }
            set {
                this.numberPointsField = value;
            }
        }
        
        [XmlIgnore()]
        public bool NumberPointsSpecified {
            get {
                return this.numberPointsFieldSpecified;
            }
            set {
                this.numberPointsFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public string BoundingBox {
            get {
                return this.boundingBoxField;
            }
            set {
                this.boundingBoxField = value;
            }
        }
        
        [XmlAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [XmlAttribute()]
        public System.DateTime TimeCreated {
            get {
                return this.timeCreatedField;
            }
            set {
                this.timeCreatedField = value;
            }
        }
        
        [XmlIgnore()]
        public bool TimeCreatedSpecified {
            get {
                return this.timeCreatedFieldSpecified;
            }
            set {
                this.timeCreatedFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public System.DateTime TimeModified {
            get {
                return this.timeModifiedField;
            }
            set {
                this.timeModifiedField = value;
            }
        }
        
        [XmlIgnore()]
        public bool TimeModifiedSpecified {
            get {
                return this.timeModifiedFieldSpecified;
            }
            set {
                this.timeModifiedFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public System.DateTime TimeStarted {
            get {
                return this.timeStartedField;
            }
            set {
                this.timeStartedField = value;
            }
        }
        
        [XmlIgnore()]
        public bool TimeStartedSpecified {
            get {
                return this.timeStartedFieldSpecified;
            }
            set {
                this.timeStartedFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public System.DateTime TimeEnded {
            get {
                return this.timeEndedField;
            }
            set {
                this.timeEndedField = value;
            }
        }
        
        [XmlIgnore()]
        public bool TimeEndedSpecified {
            get {
                return this.timeEndedFieldSpecified;
            }
            set {
                this.timeEndedFieldSpecified = value;
            }
        }
        
        [XmlAttribute(DataType="integer")]
        public string PanoramaImage {
            get {
                return this.panoramaImageField;
            }
            set {
                this.panoramaImageField = value;
            }
        }
        
        [XmlAttribute()]
        public long MaxSNR {
            get {
                return this.maxSNRField;
            }
            set {
                this.maxSNRField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MaxSNRSpecified {
            get {
                return this.maxSNRFieldSpecified;
            }
            set {
                this.maxSNRFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public long MinSNR {
            get {
                return this.minSNRField;
            }
            set {
                this.minSNRField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MinSNRSpecified {
            get {
                return this.minSNRFieldSpecified;
            }
            set {
                this.minSNRFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public long MaxIntensity {
            get {
                return this.maxIntensityField;
            }
            set {
                this.maxIntensityField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MaxIntensitySpecified {
            get {
                return this.maxIntensityFieldSpecified;
            }
            set {
                this.maxIntensityFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public long MinIntensity {
            get {
                return this.minIntensityField;
            }
            set {
                this.minIntensityField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MinIntensitySpecified {
            get {
                return this.minIntensityFieldSpecified;
            }
            set {
                this.minIntensityFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double MaxDistance {
            get {
                return this.maxDistanceField;
            }
            set {
                this.maxDistanceField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MaxDistanceSpecified {
            get {
                return this.maxDistanceFieldSpecified;
            }
            set {
                this.maxDistanceFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double MinDistance {
            get {
                return this.minDistanceField;
            }
            set {
                this.minDistanceField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MinDistanceSpecified {
            get {
                return this.minDistanceFieldSpecified;
            }
            set {
                this.minDistanceFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double MaxEasting {
            get {
                return this.maxEastingField;
            }
            set {
                this.maxEastingField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MaxEastingSpecified {
            get {
                return this.maxEastingFieldSpecified;
            }
            set {
                this.maxEastingFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double MinEasting {
            get {
                return this.minEastingField;
            }
            set {
                this.minEastingField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MinEastingSpecified {
            get {
                return this.minEastingFieldSpecified;
            }
            set {
                this.minEastingFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double MaxNorthing {
            get {
                return this.maxNorthingField;
            }
            set {
                this.maxNorthingField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MaxNorthingSpecified {
            get {
                return this.maxNorthingFieldSpecified;
            }
            set {
                this.maxNorthingFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double MinNorthing {
            get {
                return this.minNorthingField;
            }
            set {
                this.minNorthingField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MinNorthingSpecified {
            get {
                return this.minNorthingFieldSpecified;
            }
            set {
                this.minNorthingFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double MaxElevation {
            get {
                return this.maxElevationField;
            }
            set {
                this.maxElevationField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MaxElevationSpecified {
            get {
                return this.maxElevationFieldSpecified;
            }
            set {
                this.maxElevationFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double MinElevation {
            get {
                return this.minElevationField;
            }
            set {
                this.minElevationField = value;
            }
        }
        
        [XmlIgnore()]
        public bool MinElevationSpecified {
            get {
                return this.minElevationFieldSpecified;
            }
            set {
                this.minElevationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeCompletedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TimeCompleted { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CoordinateSystem { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime date { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime StartTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartTimeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime EndTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndTimeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long NoOfPoints { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NoOfPointsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("TransformationMatrix", Order=4)]
        public Scan3DTransformationType TransformationMatrix { get; set; }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLSurveyInstrumentSetupScanScanDefinition {
        
        private ScanArea itemField;

        private ItemChoiceType itemElementNameField;
        
        [XmlElement("ScanAreaFullDome", typeof(ScanArea), Order=0)]
        [XmlElement("ScanAreaHzV", typeof(ScanArea), Order=0)]
        [XmlElement("ScanAreaLine", typeof(ScanArea), Order=0)]
        [XmlElement("ScanAreaPolygon", typeof(ScanArea), Order=0)]
        [XmlElement("ScanAreaRectangular", typeof(ScanArea), Order=0)]
        [XmlChoiceIdentifier("ItemElementName")]
        public ScanArea Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [XmlIgnore()]
        [XmlElement(Order=1)]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ItemChoiceType ScanKind { get; set; }
    }
}
