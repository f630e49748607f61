namespace Alrinor.Sprout.Data.LandXml.HeXml.V12 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPosition {
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality gPSQualityField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo satelliteInfoField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rTKInfoField;
        
        private string targetPntRefField;

        /// <remarks/>
        public HexagonLandXMLSurveyGPSSetupGPSPosition() {
            this.gPSQualityField = new HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality();
            this.satelliteInfoField = new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();
            this.rTKInfoField = new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo();
        }

        /// <remarks/>
        public HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality GPSQuality {
            get {
                return this.gPSQualityField;
            }
            set {
                this.gPSQualityField = value;
            }
        }

        /// <remarks/>
        public HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo SatelliteInfo {
            get {
                return this.satelliteInfoField;
            }
            set {
                this.satelliteInfoField = value;
            }
        }

        /// <remarks/>
        public HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo RTKInfo {
            get {
                return this.rTKInfoField;
            }
            set {
                this.rTKInfoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPntRef {
            get {
                return this.targetPntRefField;
            }
            set {
                this.targetPntRefField = value;
            }
        }
    }
}
