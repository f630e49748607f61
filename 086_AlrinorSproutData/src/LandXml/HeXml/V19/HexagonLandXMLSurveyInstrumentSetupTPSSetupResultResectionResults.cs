using System;
using System.Xml;
using System.Xml.Serialization;


namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults {
        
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
    }
}
