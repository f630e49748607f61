#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults {
        
        private BacksightResultsType[] backsightResultsField;
        
        private OrientationResultsType orientationResultsField;
        
        private HeightResultsType heightResultsField;
        
        private StationResultsType stationResultsField;
        
        private bool scaleUsedField;
        
        private double calcScaleField;
        
        private bool calcScaleFieldSpecified;
        
        private ResectionType resectionTypeField;
        
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod helmertHgtMethodField;
        
        private bool helmertHgtMethodFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BacksightResults", Order=0)]
        public BacksightResultsType[] BacksightResults {
            get {
                return this.backsightResultsField;
            }
            set {
                this.backsightResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public OrientationResultsType OrientationResults {
            get {
                return this.orientationResultsField;
            }
            set {
                this.orientationResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HeightResultsType HeightResults {
            get {
                return this.heightResultsField;
            }
            set {
                this.heightResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
                return this.calcScaleField;
            }
            set {
                this.calcScaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calcScaleSpecified {
            get {
                return this.calcScaleFieldSpecified;
            }
            set {
                this.calcScaleFieldSpecified = value;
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
                return this.helmertHgtMethodField;
            }
            set {
                this.helmertHgtMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool helmertHgtMethodSpecified {
            get {
                return this.helmertHgtMethodFieldSpecified;
            }
            set {
                this.helmertHgtMethodFieldSpecified = value;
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

        private ResectionType adjustmentTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResectionType AdjustmentType {
            get {
                return this.adjustmentTypeField;
            }
            set {
                this.adjustmentTypeField = value;
            }
        }

        private bool adjustmentSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdjustmentSpecified {
            get {
                return this.adjustmentSpecifiedField;
            }
            set {
                this.adjustmentSpecifiedField = value;
            }
        }

        private double adjustmentField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Adjustment {
            get {
                return this.adjustmentField;
            }
            set {
                this.adjustmentField = value;
            }
        }

        private bool heightWeightingSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightWeightingSpecified {
            get {
                return this.heightWeightingSpecifiedField;
            }
            set {
                this.heightWeightingSpecifiedField = value;
            }
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod heightWeightingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod heightWeighting {
            get {
                return this.heightWeightingField;
            }
            set {
                this.heightWeightingField = value;
            }
        }
    }
}

#pragma warning restore 1591
