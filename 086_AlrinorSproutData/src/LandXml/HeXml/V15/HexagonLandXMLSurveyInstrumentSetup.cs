using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.surveyvendor.example/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.surveyvendor.example/schema/HeXML-1.5", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetup {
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

        private HexagonLandXMLSurveyInstrumentSetupRawObservation[] rawObservationField;

        /// <remarks/>
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResult TPSSetupResult {
            get {
                return this.tPSSetupResultField;
            }
            set {
                this.tPSSetupResultField = value;
            }
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult tPSSetupResultField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Scan")]
        public HexagonLandXMLSurveyInstrumentSetupScan[] Scan {
            get {
                return this.scanField;
            }
            set {
                this.scanField = value;
            }
        }

        private HexagonLandXMLSurveyInstrumentSetupScan[] scanField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TPSImage")]
        public HexagonLandXMLSurveyInstrumentSetupTPSImage[] TPSImage {
            get {
                return this.tPSImageField;
            }
            set {
                this.tPSImageField = value;
            }
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSImage[] tPSImageField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PanoramaImage")]
        public HexagonLandXMLSurveyInstrumentSetupPanoramaImage[] PanoramaImage {
            get {
                return this.panoramaImageField;
            }
            set {
                this.panoramaImageField = value;
            }
        }

        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage[] panoramaImageField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }

        private string uniqueIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TPSSetupMethodType tpsSetupMethod {
            get {
                if ((this.tpsSetupMethodField.HasValue == true)) {
                    return this.tpsSetupMethodField.Value;
                }
                else {
                    return Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSSetupMethodType.setOrientation;
                }
            }
            set {
                this.tpsSetupMethodField = value;
            }
        }

        private System.Nullable<TPSSetupMethodType> tpsSetupMethodField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tpsSetupMethodSpecified {
            get {
                return this.tpsSetupMethodField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tpsSetupMethodField = new System.Nullable<TPSSetupMethodType>();
                }
            }
        }
    }
}
