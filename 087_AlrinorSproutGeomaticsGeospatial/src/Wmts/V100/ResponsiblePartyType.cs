namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class ResponsiblePartyType
    {
        private string individualNameField;
        private string organisationNameField;
        private string positionNameField;
        private ContactType contactInfoField;
        private CodeType roleField;

        [System.Xml.Serialization.XmlElement]
        public string IndividualName
        {
            get { return this.individualNameField; }
            set { this.individualNameField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string OrganisationName
        {
            get { return this.organisationNameField; }
            set { this.organisationNameField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string PositionName
        {
            get { return this.positionNameField; }
            set { this.positionNameField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public ContactType ContactInfo
        {
            get { return this.contactInfoField; }
            set { this.contactInfoField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public CodeType Role
        {
            get { return this.roleField; }
            set { this.roleField = value; }
        }
    }
}
