namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurvey
    {
        private HexagonLandXMLSurveyTPSCorrection[] tPSCorrectionField;
        private HexagonLandXMLSurveyInstrumentSetup[] instrumentSetupField;
        private HexagonLandXMLSurveyGPSSetup[] gPSSetupField;
        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute("TPSCorrection")]
        public HexagonLandXMLSurveyTPSCorrection[] TPSCorrection
        {
            get => this.tPSCorrectionField;
            set => this.tPSCorrectionField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("InstrumentSetup")]
        public HexagonLandXMLSurveyInstrumentSetup[] InstrumentSetup
        {
            get => this.instrumentSetupField;
            set => this.instrumentSetupField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("GPSSetup")]
        public HexagonLandXMLSurveyGPSSetup[] GPSSetup
        {
            get => this.gPSSetupField;
            set => this.gPSSetupField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get => this.nameField;
            set => this.nameField = value;
        }
    }
}
