namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;
    
    /// <summary>
    /// Describes the results of a resection orientation and other information such as the height of the instrument from the resection observations of a sise instrument setup procedure
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults {

        private BacksightResultsType[] backsightResultsField;

        private OrientationResultsType orientationResultsField;

        private HeightResultsType heightResultsField;

        private StationResultsType stationResultsField;

        private bool scaleUsedField;
        
        private System.Nullable<double> calcScaleField;

        private ResectionType resectionTypeField;

        private System.Nullable<HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod> helmertHgtMethodField;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults"/> class.
        /// </summary>
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults() {
            this.stationResultsField = new StationResultsType();
            this.heightResultsField = new HeightResultsType();
            this.orientationResultsField = new OrientationResultsType();
        }
        
        /// <summary>
        /// Gets or sets the results of the backsight observations to a well-known point.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BacksightResults")]
        public BacksightResultsType[] BacksightResults {
            get {
                return this.backsightResultsField;
            }
            set {
                this.backsightResultsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the results of the orientation procedure.
        /// </summary>
        public OrientationResultsType OrientationResults {
            get {
                return this.orientationResultsField;
            }
            set {
                this.orientationResultsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the height results based on the resection observations.
        /// </summary>
        public HeightResultsType HeightResults {
            get {
                return this.heightResultsField;
            }
            set {
                this.heightResultsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the station results based on the resection observations.
        /// </summary>
        public StationResultsType StationResults {
            get {
                return this.stationResultsField;
            }
            set {
                this.stationResultsField = value;
            }
        }
        
        /// <summary>
        /// True if computations are using a scale factor
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleUsed {
            get {
                return this.scaleUsedField;
            }
            set {
                this.scaleUsedField = value;
            }
        }
        
        /// <summary>
        /// if scaleUsed is true, contains the calculated map scale
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double calcScale {
            get {
                if ((this.calcScaleField != null)) {
                    return this.calcScaleField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.calcScaleField = value;
            }
        }
        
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
        
        /// <summary>
        /// the type of resection performed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResectionType resectionType {
            get {
                return this.resectionTypeField;
            }
            set {
                this.resectionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod helmertHgtMethod {
            get {
                if ((this.helmertHgtMethodField == null)) {
                    return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.EqualWeight;
                }
                else {
                    return this.helmertHgtMethodField.Value;
                }
            }
            set {
                this.helmertHgtMethodField = value;
            }
        }
        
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
