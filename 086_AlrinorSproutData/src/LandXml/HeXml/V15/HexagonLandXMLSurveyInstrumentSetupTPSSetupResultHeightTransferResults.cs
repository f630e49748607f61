namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults
    {
        private BacksightResultsType[] backsightResultsField;

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults heightResultsField;

        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults()
        {
            this.heightResultsField = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults();
        }

        [System.Xml.Serialization.XmlElementAttribute("BacksightResults")]
        public BacksightResultsType[] BacksightResults
        {
            get
            {
                return this.backsightResultsField;
            }
            set
            {
                this.backsightResultsField = value;
            }
        }

        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults HeightResults
        {
            get
            {
                return this.heightResultsField;
            }
            set
            {
                this.heightResultsField = value;
            }
        }
    }
}
