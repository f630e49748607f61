namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPosition {
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality gPSQualityField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo satelliteInfoField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rTKInfoField;
        
        private string targetPntRefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality GPSQuality {
            get {
                return this.gPSQualityField;
            }
            set {
                this.gPSQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo SatelliteInfo {
            get {
                return this.satelliteInfoField;
            }
            set {
                this.satelliteInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public object Item { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality GPS_QUALITY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo SATELLITE_INFO { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo RTK_INFO { get; set; }
    }
}
