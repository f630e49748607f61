namespace Alrinor.Sprout.Data.LandXml.HeXml.V12 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public class HexagonLandXMLSurveyGPSSetup {
        
        private HexagonLandXMLSurveyGPSSetupGPSPosition gPSPositionField;
        
        private string uniqueIDField;

        /// <remarks/>
        public HexagonLandXMLSurveyGPSSetup() {
            this.gPSPositionField = new HexagonLandXMLSurveyGPSSetupGPSPosition();
        }

        /// <remarks/>
        [System.CLSCompliant(false)]
        public HexagonLandXMLSurveyGPSSetupGPSPosition GPSPosition {
            get {
                return this.gPSPositionField;
            }
            set {
                this.gPSPositionField = value;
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
    }
}
