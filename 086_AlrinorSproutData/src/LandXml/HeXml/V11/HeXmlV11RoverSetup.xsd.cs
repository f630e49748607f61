namespace Alrinor.Sprout.Data.LandXml.HeXml.V11 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults {
        
        private BacksightResultsType[] backsightResultsField;
        
        private OrientationResultsType orientationResultsField;
        
        private HeightResultsType heightResultsField;
        
        private bool useHgtTransferField;
        
        private bool scaleUsedField;

        private double? calcScaleField;
        
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults() {
            this.heightResultsField = new HeightResultsType();
            this.orientationResultsField = new OrientationResultsType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BacksightResults")]
        public BacksightResultsType[] BacksightResults {
            get {
                return this.backsightResultsField;
            }
            set {
                this.backsightResultsField = value;
            }
        }
        
        /// <remarks/>
        public OrientationResultsType OrientationResults {
            get {
                return this.orientationResultsField;
            }
            set {
                this.orientationResultsField = value;
            }
        }
        
        /// <remarks/>
        public HeightResultsType HeightResults {
            get {
                return this.heightResultsField;
            }
            set {
                this.heightResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useHgtTransfer {
            get {
                return this.useHgtTransferField;
            }
            set {
                this.useHgtTransferField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleUsed {
            get {
                return this.scaleUsedField;
            }
            set {
                this.scaleUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double calcScale {
            get {
                if ((this.calcScaleField.HasValue == true)) {
                    return this.calcScaleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.calcScaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calcScaleSpecified {
            get {
                return this.calcScaleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.calcScaleField = null;
                }
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults {
        
        private BacksightResultsType[] backsightResultsField;
        
        private OrientationResultsType orientationResultsField;
        
        private HeightResultsType heightResultsField;
        
        private StationResultsType stationResultsField;
        
        private bool scaleUsedField;
        
        private double? calcScaleField;
        
        private ResectionType resectionTypeField;
        
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod? helmertHgtMethodField;
        
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults() {
            this.stationResultsField = new StationResultsType();
            this.heightResultsField = new HeightResultsType();
            this.orientationResultsField = new OrientationResultsType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BacksightResults")]
        public BacksightResultsType[] BacksightResults {
            get {
                return this.backsightResultsField;
            }
            set {
                this.backsightResultsField = value;
            }
        }
        
        /// <remarks/>
        public OrientationResultsType OrientationResults {
            get {
                return this.orientationResultsField;
            }
            set {
                this.orientationResultsField = value;
            }
        }
        
        /// <remarks/>
        public HeightResultsType HeightResults {
            get {
                return this.heightResultsField;
            }
            set {
                this.heightResultsField = value;
            }
        }
        
        /// <remarks/>
        public StationResultsType StationResults {
            get {
                return this.stationResultsField;
            }
            set {
                this.stationResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleUsed {
            get {
                return this.scaleUsedField;
            }
            set {
                this.scaleUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double calcScale {
            get {
                if ((this.calcScaleField.HasValue == true)) {
                    return this.calcScaleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.calcScaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calcScaleSpecified {
            get {
                return this.calcScaleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.calcScaleField = null;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResectionType resectionType {
            get {
                return this.resectionTypeField;
            }
            set {
                this.resectionTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod helmertHgtMethod {
            get {
                if ((this.helmertHgtMethodField.HasValue == true)) {
                    return this.helmertHgtMethodField.Value;
                }
                else {
                    return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.EqualWeight;
                }
            }
            set {
                this.helmertHgtMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool helmertHgtMethodSpecified {
            get {
                return this.helmertHgtMethodField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.helmertHgtMethodField = null;
                }
            }
        }
    }
}
