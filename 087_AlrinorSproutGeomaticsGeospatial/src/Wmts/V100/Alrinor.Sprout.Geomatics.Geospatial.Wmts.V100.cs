namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows/1.1")]
    public class ServiceIdentification : DescriptionType
    {
        private CodeType serviceTypeField;
        private string[] serviceTypeVersionField;
        private string[] profileField;
        private string feesField;
        private string[] accessConstraintsField;

        [System.Xml.Serialization.XmlElement]
        public CodeType ServiceType
        {
            get { return this.serviceTypeField; }
            set { this.serviceTypeField = value; }
        }

        [System.Xml.Serialization.XmlElement("ServiceTypeVersion")]
        public string[] ServiceTypeVersion
        {
            get { return this.serviceTypeVersionField; }
            set { this.serviceTypeVersionField = value; }
        }

        [System.Xml.Serialization.XmlElement("Profile", DataType = "anyURI")]
        public string[] Profile
        {
            get { return this.profileField; }
            set { this.profileField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string Fees
        {
            get { return this.feesField; }
            set { this.feesField = value; }
        }

        [System.Xml.Serialization.XmlElement("AccessConstraints")]
        public string[] AccessConstraints
        {
            get { return this.accessConstraintsField; }
            set { this.accessConstraintsField = value; }
        }
    }
}
