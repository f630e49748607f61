using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyGPSSetup
    {

        private HexagonLandXMLSurveyGPSSetupGPSPosition gPSPositionField;

        private string uniqueIDField;

        public HexagonLandXMLSurveyGPSSetup()
        {
            this.gPSPositionField = new HexagonLandXMLSurveyGPSSetupGPSPosition();
        }

        /// <remarks/>
        public HexagonLandXMLSurveyGPSSetupGPSPosition GPSPosition
        {
            get
            {
                return this.gPSPositionField;
            }
            set
            {
                this.gPSPositionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string uniqueID
        {
            get
            {
                return this.uniqueIDField;
            }
            set
            {
                this.uniqueIDField = value;
            }
        }
    }
}
