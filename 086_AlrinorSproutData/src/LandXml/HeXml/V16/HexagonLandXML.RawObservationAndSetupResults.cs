namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;


    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [Serializable()]
    public class HexagonLandXMLSurveyInstrumentSetupRawObservation {
    
        private string targetPntRefField;
    
        private string tpsCorrectionRefField;
    
        private bool meanFaceField;
    
        private bool meanFaceFieldSpecified;
    
        private EDMType edmKindField;
    
        private bool edmKindFieldSpecified;
    
        private EDMMode edmModeField;
    
        private bool edmModeFieldSpecified;
    
        private ATRMode atrModeField;
    
        private bool atrModeFieldSpecified;
    
        private string reflectorNameField;
    
        private double reflectorConstantField;
    
        private bool reflectorConstantFieldSpecified;
    
        private double inclinationLengthField;
    
        private bool inclinationLengthFieldSpecified;
    
        private double inclinationCrossField;
    
        private bool inclinationCrossFieldSpecified;
    
        [XmlAttribute()]
        public string targetPntRef {
            get {
                return this.targetPntRefField;
            }
            set {
                this.targetPntRefField = value;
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
        public bool meanFace {
            get {
                return this.meanFaceField;
            }
            set {
                this.meanFaceField = value;
            }
        }

        [XmlIgnore()]
        public bool meanFaceSpecified {
            get {
                return this.meanFaceFieldSpecified;
            }
            set {
                this.meanFaceFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public EDMType edmKind {
            get {
                return this.edmKindField;
            }
            set {
                this.edmKindField = value;
            }
        }
        
        [XmlIgnore()]
        public bool edmKindSpecified {
            get {
                return this.edmKindFieldSpecified;
            }
            set {
                this.edmKindFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public EDMMode edmMode {
            get {
                return this.edmModeField;
            }
            set {
                this.edmModeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool edmModeSpecified {
            get {
                return this.edmModeFieldSpecified;
            }
            set {
                this.edmModeFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public ATRMode atrMode {
            get {
                return this.atrModeField;
            }
            set {
                this.atrModeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool atrModeSpecified {
            get {
                return this.atrModeFieldSpecified;
            }
            set {
                this.atrModeFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public string reflectorName {
            get {
                return this.reflectorNameField;
            }
            set {
                this.reflectorNameField = value;
            }
        }
        
        [XmlAttribute()]
        public double reflectorConstant {
            get {
                return this.reflectorConstantField;
            }
            set {
                this.reflectorConstantField = value;
            }
        }
        
        [XmlIgnore()]
        public bool reflectorConstantSpecified {
            get {
                return this.reflectorConstantFieldSpecified;
            }
            set {
                this.reflectorConstantFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double inclinationLength {
            get {
                return this.inclinationLengthField;
            }
            set {
                this.inclinationLengthField = value;
            }
        }
        
        [XmlIgnore()]
        public bool inclinationLengthSpecified {
            get {
                return this.inclinationLengthFieldSpecified;
            }
            set {
                this.inclinationLengthFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double inclinationCross {
            get {
                return this.inclinationCrossField;
            }
            set {
                this.inclinationCrossField = value;
            }
        }
        
        [XmlIgnore()]
        public bool inclinationCrossSpecified {
            get {
                return this.inclinationCrossFieldSpecified;
            }
            set {
                this.inclinationCrossFieldSpecified = value;
            }
        }

        private string tpsCorrectionsSetupIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tpsCorrectionsSetupID {
            get {
                return this.tpsCorrectionsSetupIDField;
            }
            set {
                this.tpsCorrectionsSetupIDField = value;
            }
        }

        private bool distanceModeSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceModeSpecified {
            get {
                return this.distanceModeSpecifiedField;
            }
            set {
                this.distanceModeSpecifiedField = value;
            }
        }

        private double distanceModeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceMode {
            get {
                return this.distanceModeField;
            }
            set {
                this.distanceModeField = value;
            }
        }

        private bool edmTypeSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmTypeSpecified {
            get {
                return this.edmTypeSpecifiedField;
            }
            set {
                this.edmTypeSpecifiedField = value;
            }
        }

        private EDMType edmTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType edmType {
            get {
                return this.edmTypeField;
            }
            set {
                this.edmTypeField = value;
            }
        }

        private bool inclinationSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inclinationSpecified {
            get {
                return this.inclinationSpecifiedField;
            }
            set {
                this.inclinationSpecifiedField = value;
            }
        }

        private bool inclinationDirectionSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inclinationDirectionSpecified {
            get {
                return this.inclinationDirectionSpecifiedField;
            }
            set {
                this.inclinationDirectionSpecifiedField = value;
            }
        }

        private double inclinationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double inclination {
            get {
                return this.inclinationField;
            }
            set {
                this.inclinationField = value;
            }
        }

        private double inclinationDirectionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double inclinationDirection {
            get {
                return this.inclinationDirectionField;
            }
            set {
                this.inclinationDirectionField = value;
            }
        }

        private bool circleReadingSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool circleReadingSpecified {
            get {
                return this.circleReadingSpecifiedField;
            }
            set {
                this.circleReadingSpecifiedField = value;
            }
        }

        private HexagonLandXMLSurveyInstrumentSetupRawObservationCircleReading circleReadingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HexagonLandXMLSurveyInstrumentSetupRawObservationCircleReading circleReading {
            get {
                return this.circleReadingField;
            }
            set {
                this.circleReadingField = value;
            }
        }

        private bool targetHeightSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified {
            get {
                return this.targetHeightSpecifiedField;
            }
            set {
                this.targetHeightSpecifiedField = value;
            }
        }

        private double targetHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight {
            get {
                return this.targetHeightField;
            }
            set {
                this.targetHeightField = value;
            }
        }

        private bool eDMTypeSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EDMTypeSpecified {
            get {
                return this.eDMTypeSpecifiedField;
            }
            set {
                this.eDMTypeSpecifiedField = value;
            }
        }

        private EDMType eDMTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType EDMType {
            get {
                return this.eDMTypeField;
            }
            set {
                this.eDMTypeField = value;
            }
        }

        private string forwardIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string forwardID {
            get {
                return this.forwardIDField;
            }
            set {
                this.forwardIDField = value;
            }
        }

        private string correctionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string correction {
            get {
                return this.correctionField;
            }
            set {
                this.correctionField = value;
            }
        }

        private bool targetTypeSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetTypeSpecified {
            get {
                return this.targetTypeSpecifiedField;
            }
            set {
                this.targetTypeSpecifiedField = value;
            }
        }

        private double targetTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetType {
            get {
                return this.targetTypeField;
            }
            set {
                this.targetTypeField = value;
            }
        }

        private bool numberOfRepetitionsSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfRepetitionsSpecified {
            get {
                return this.numberOfRepetitionsSpecifiedField;
            }
            set {
                this.numberOfRepetitionsSpecifiedField = value;
            }
        }

        private double numberOfRepetitionsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double numberOfRepetitions {
            get {
                return this.numberOfRepetitionsField;
            }
            set {
                this.numberOfRepetitionsField = value;
            }
        }

        private bool uncertainSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uncertainSpecified {
            get {
                return this.uncertainSpecifiedField;
            }
            set {
                this.uncertainSpecifiedField = value;
            }
        }

        private bool uncertainField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool uncertain {
            get {
                return this.uncertainField;
            }
            set {
                this.uncertainField = value;
            }
        }

        private string uniqueIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
    }

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [Serializable()]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResult {
    
        private object itemField;
    
        private string uniqueIDField;
    
        [XmlElement("MultipleBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults), Order=0)]
        [XmlElement("ResectionResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults), Order=0)]
        [XmlElement("HeightTransferResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults), Order=0)]
        [XmlElement("KnownBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [XmlAttribute(DataType="IDREF")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
    }

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [Serializable()]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults {
    
        private BacksightResultsType[] backsightResultsField;
    
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults heightResultsField;
    
        [XmlElement("BacksightResults", Order=0)]
        public BacksightResultsType[] BacksightResults {
            get {
                return this.backsightResultsField;
            }
            set {
                this.backsightResultsField = value;
            }
        }
        
        [XmlElement(Order=1)]
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults HeightResults {
            get {
                return this.heightResultsField;
            }
            set {
                this.heightResultsField = value;
            }
        }
    }

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [Serializable()]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults : HeightResultsType {
    }

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [Serializable()]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults {
    
        private double deltaHzDistField;
    
        private double deltaHgtField;
    
        [XmlAttribute()]
        public double deltaHzDist {
            get {
                return this.deltaHzDistField;
            }
            set {
                this.deltaHzDistField = value;
            }
        }
        
        [XmlAttribute()]
        public double deltaHgt {
            get {
                return this.deltaHgtField;
            }
            set {
                this.deltaHgtField = value;
            }
        }

        private double dEltaHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DEltaHeight {
            get {
                return this.dEltaHeightField;
            }
            set {
                this.dEltaHeightField = value;
            }
        }

        private double observedheightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double observedheight {
            get {
                return this.observedheightField;
            }
            set {
                this.observedheightField = value;
            }
        }

        private double theoreticalheightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double theoreticalheight {
            get {
                return this.theoreticalheightField;
            }
            set {
                this.theoreticalheightField = value;
            }
        }
    }

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [Serializable()]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults {
    
        private BacksightResultsType[] backsightResultsField;
    
        private OrientationResultsType orientationResultsField;
    
        private HeightResultsType heightResultsField;
    
        private bool useHgtTransferField;
    
        private bool scaleUsedField;
    
        private double calcScaleField;
    
        private bool calcScaleFieldSpecified;
    
        [XmlElement("BacksightResults", Order=0)]
        public BacksightResultsType[] BacksightResults {
            get {
                return this.backsightResultsField;
            }
            set {
                this.backsightResultsField = value;
            }
        }
        
        [XmlElement(Order=1)]
        public OrientationResultsType OrientationResults {
            get {
                return this.orientationResultsField;
            }
            set {
                this.orientationResultsField = value;
            }
        }
        
        [XmlElement(Order=2)]
        public HeightResultsType HeightResults {
            get {
                return this.heightResultsField;
            }
            set {
                this.heightResultsField = value;
            }
        }
        
        [XmlAttribute()]
        public bool useHgtTransfer {
            get {
                return this.useHgtTransferField;
            }
            set {
                this.useHgtTransferField = value;
            }
        }
        
        [XmlAttribute()]
        public bool scaleUsed {
            get {
                return this.scaleUsedField;
            }
            set {
                this.scaleUsedField = value;
            }
        }
        
        [XmlAttribute()]
        public double calcScale {
            get {
                return this.calcScaleField;
            }
            set {
                this.calcScaleField = value;
            }
        }
        
        [XmlIgnore()]
        public bool calcScaleSpecified {
            get {
                return this.calcScaleFieldSpecified;
            }
            set {
                this.calcScaleFieldSpecified = value;
            }
        }

        private bool scaleSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleSpecified {
            get {
                return this.scaleSpecifiedField;
            }
            set {
                this.scaleSpecifiedField = value;
            }
        }

        private double scaleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }

        private bool useScaleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useScale {
            get {
                return this.useScaleField;
            }
            set {
                this.useScaleField = value;
            }
        }

        private bool planeScaleSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlaneScaleSpecified {
            get {
                return this.planeScaleSpecifiedField;
            }
            set {
                this.planeScaleSpecifiedField = value;
            }
        }

        private double planeScaleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PlaneScale {
            get {
                return this.planeScaleField;
            }
            set {
                this.planeScaleField = value;
            }
        }

        private bool usePlaneScaleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool UsePlaneScale {
            get {
                return this.usePlaneScaleField;
            }
            set {
                this.usePlaneScaleField = value;
            }
        }

        private bool useHeightResultsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool UseHeightResults {
            get {
                return this.useHeightResultsField;
            }
            set {
                this.useHeightResultsField = value;
            }
        }

        private OrientationResultsType orientationResultField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public OrientationResultsType orientationResult {
            get {
                return this.orientationResultField;
            }
            set {
                this.orientationResultField = value;
            }
        }
    }
}
