namespace Alrinor.Sprout.Data.LandXml.HeXml.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public partial class HexagonLandXMLSurveyInstrumentSetup {
        
        private HexagonLandXMLSurveyInstrumentSetupRawObservation[] rawObservationField;
        
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult tPSSetupResultField;
        
        private string uniqueIDField;
        
        private System.Nullable<TPSSetupMethodType> tpsSetupMethodField;

        public HexagonLandXMLSurveyInstrumentSetup() {
            this.tPSSetupResultField = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RawObservation")]
        public HexagonLandXMLSurveyInstrumentSetupRawObservation[] RawObservation {
            get {
                return this.rawObservationField;
            }
            set {
                this.rawObservationField = value;
            }
        }
        
        /// <remarks/>
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResult TPSSetupResult {
            get {
                return this.tPSSetupResultField;
            }
            set {
                this.tPSSetupResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    }
}
