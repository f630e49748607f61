using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [SerializableAttribute]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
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
        [XmlElement("RawObservation", Order=0)]
        public HexagonLandXMLSurveyInstrumentSetupRawObservation[] RawObservation {
            get {
                return this.rawObservationField;
            }
            set {
                this.rawObservationField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResult TPSSetupResult {
            get {
                return this.tPSSetupResultField;
            }
            set {
                this.tPSSetupResultField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("Scan", Order=2)]
        public HexagonLandXMLSurveyInstrumentSetupScan[] Scan {
            get {
                return this.scanField;
            }
            set {
                this.scanField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("PanoramaImage", Order=3)]
        public HexagonLandXMLSurveyInstrumentSetupPanoramaImage[] PanoramaImage {
            get {
                return this.panoramaImageField;
            }
            set {
                this.panoramaImageField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("TPSImage", Order=4)]
        public HexagonLandXMLSurveyInstrumentSetupTPSImage[] TPSImage {
            get {
                return this.tPSImageField;
            }
            set {
                this.tPSImageField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public TPSSetupMethodType tpsSetupMethod {
            get {
                return this.tpsSetupMethodField;
            }
            set {
                this.tpsSetupMethodField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool tpsSetupMethodSpecified {
            get {
                return this.tpsSetupMethodFieldSpecified;
            }
            set {
                this.tpsSetupMethodFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool appTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HexagonLandXMLApplicationType appType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ApplicationResults", Order=6)]
        public HexagonLandXMLApplicationResults ApplicationResults { get; set; }
    }
}
