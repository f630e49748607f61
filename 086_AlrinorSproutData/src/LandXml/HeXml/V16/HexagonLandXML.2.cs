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
    }
}
