namespace Alrinor.Sprout.Data.LandXml.HeXml.V12 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetup {
        
        private HexagonLandXMLSurveyInstrumentSetupRawObservation[] rawObservationField;

        [System.Xml.Serialization.XmlElementAttribute("RawObservation")]
        public HexagonLandXMLSurveyInstrumentSetupRawObservation[] RawObservation {
            get {
                return this.rawObservationField;
            }
            set {
                this.rawObservationField = value;
            }
        }
        
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult tPSSetupResultField;

        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResult TPSSetupResult {
            get {
                return this.tPSSetupResultField;
            }
            set {
                this.tPSSetupResultField = value;
            }
        }
        
        private string uniqueIDField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        private TPSSetupMethodType? tpsSetupMethodField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TPSSetupMethodType tpsSetupMethod {
            get {
                if ((this.tpsSetupMethodField.HasValue == false)) {
                    return TPSSetupMethodType.setOrientation;
                }
                return this.tpsSetupMethodField.Value;
            }
            set {
                this.tpsSetupMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tpsSetupMethodSpecified {
            get {
                return this.tpsSetupMethodField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tpsSetupMethodField = null;
                }
            }
        }

		public HexagonLandXMLSurveyInstrumentSetup()
		{
			tPSSetupResultField = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult();
		}
	}
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation {
        
        private string targetPntRefField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPntRef {
            get {
                return this.targetPntRefField;
            }
            set {
                this.targetPntRefField = value;
            }
        }
        
        private string tpsCorrectionRefField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string tpsCorrectionRef {
            get {
                return this.tpsCorrectionRefField;
            }
            set {
                this.tpsCorrectionRefField = value;
            }
        }
        
        private bool? meanFaceField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool meanFace {
            get {
                if ((this.meanFaceField.HasValue == false)) {
                    return false;
                }
                return this.meanFaceField.Value;
            }
            set {
                this.meanFaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanFaceSpecified {
            get {
                return this.meanFaceField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.meanFaceField = null;
                }
            }
        }
        
        private EDMType? edmKindField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType edmKind {
            get {
                if ((this.edmKindField.HasValue == false)) {
                    return EDMType.reflector;
                }
                return this.edmKindField.Value;
            }
            set {
                this.edmKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmKindSpecified {
            get {
                return this.edmKindField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.edmKindField = null;
                }
            }
        }
        
        private EDMMode? edmModeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMMode edmMode {
            get {
                if ((this.edmModeField.HasValue == false)) {
                    return EDMMode.standard;
                }
                return this.edmModeField.Value;
            }
            set {
                this.edmModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmModeSpecified {
            get {
                return this.edmModeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.edmModeField = null;
                }
            }
        }
        
        private ATRMode? atrModeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ATRMode atrMode {
            get {
                if ((this.atrModeField.HasValue == false)) {
                    return ATRMode.ATRon;
                }
                return this.atrModeField.Value;
            }
            set {
                this.atrModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atrModeSpecified {
            get {
                return this.atrModeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.atrModeField = null;
                }
            }
        }
        
        private string reflectorNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reflectorName {
            get {
                return this.reflectorNameField;
            }
            set {
                this.reflectorNameField = value;
            }
        }
        
        private double? reflectorConstantField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double reflectorConstant {
            get {
                if ((this.reflectorConstantField.HasValue == false)) {
                    return 0;
                }
                return this.reflectorConstantField.Value;
            }
            set {
                this.reflectorConstantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reflectorConstantSpecified {
            get {
                return this.reflectorConstantField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.reflectorConstantField = null;
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResult {
        
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("HeightTransferResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults))]
        [System.Xml.Serialization.XmlElementAttribute("KnownBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults))]
        [System.Xml.Serialization.XmlElementAttribute("MultipleBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults))]
        [System.Xml.Serialization.XmlElementAttribute("ResectionResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        private string uniqueIDField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }

		public HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
		{
		}
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults {
        
        private BacksightResultsType[] backsightResultsField;

        [System.Xml.Serialization.XmlElementAttribute("BacksightResults")]
        public BacksightResultsType[] BacksightResults {
            get {
                return this.backsightResultsField;
            }
            set {
                this.backsightResultsField = value;
            }
        }
        
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults heightResultsField;

        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults HeightResults {
            get {
                return this.heightResultsField;
            }
            set {
                this.heightResultsField = value;
            }
        }

		public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults()
		{
			heightResultsField = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults();
		}
	}
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults : HeightResultsType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults {
        
        private double deltaHzDistField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHzDist {
            get {
                return this.deltaHzDistField;
            }
            set {
                this.deltaHzDistField = value;
            }
        }
        
        private double deltaHgtField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHgt {
            get {
                return this.deltaHgtField;
            }
            set {
                this.deltaHgtField = value;
            }
        }
    }
}
