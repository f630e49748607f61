namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.34234")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class TelephoneType
    {
        private string[] voiceField;
        private string[] facsimileField;

        [System.Xml.Serialization.XmlElement("Voice")]
        public string[] Voice
        {
            get { return this.voiceField; }
            set { this.voiceField = value; }
        }

        [System.Xml.Serialization.XmlElement("Facsimile")]
        public string[] Facsimile
        {
            get { return this.facsimileField; }
            set { this.facsimileField = value; }
        }
    }
}
