namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResult
    {
        private object itemField;

        private string uniqueIDField;

        [System.Xml.Serialization.XmlElementAttribute("MultipleBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults))]
        [System.Xml.Serialization.XmlElementAttribute("ResectionResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults))]
        [System.Xml.Serialization.XmlElementAttribute("HeightTransferResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults))]
        [System.Xml.Serialization.XmlElementAttribute("KnownBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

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
