namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLSurveyInstrumentSetup {
        
        private HexagonLandXMLSurveyInstrumentSetupRawObservation[] rawObservationField;
        
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult tPSSetupResultField;
        
        private HexagonLandXMLSurveyInstrumentSetupScan[] scanField;
        
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage[] panoramaImageField;
        
        private HexagonLandXMLSurveyInstrumentSetupTPSImage[] tPSImageField;
        
        private string uniqueIDField;

        private TPSSetupMethodType tpsSetupMethodField;
        
        private bool tpsSetupMethodFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", Order=0)]
        public HexagonLandXMLSurveyInstrumentSetupRawObservation[] RawObservation {
            get {
                return this.rawObservationField;
            }
            set {
                this.rawObservationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResult TPSSetupResult {
            get {
                return this.tPSSetupResultField;
            }
            set {
                this.tPSSetupResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Scan", Order=2)]
        public HexagonLandXMLSurveyInstrumentSetupScan[] Scan {
            get {
                return this.scanField;
            }
            set {
                this.scanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PanoramaImage", Order=3)]
        public HexagonLandXMLSurveyInstrumentSetupPanoramaImage[] PanoramaImage {
            get {
                return this.panoramaImageField;
            }
            set {
                this.panoramaImageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TPSImage", Order=4)]
        public HexagonLandXMLSurveyInstrumentSetupTPSImage[] TPSImage {
            get {
                return this.tPSImageField;
            }
            set {
                this.tPSImageField = value;
            }
        }
        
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TPSSetupMethodType tpsSetupMethod {
            get {
                return this.tpsSetupMethodField;
            }
            set {
                this.tpsSetupMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tpsSetupMethodSpecified {
            get {
                return this.tpsSetupMethodFieldSpecified;
            }
            set {
                this.tpsSetupMethodFieldSpecified = value;
            }
        }
    }
}
