namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.34234")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class ContactType
    {
        private TelephoneType phoneField;
        private AddressType addressField;
        private OnlineResourceType onlineResourceField;
        private string hoursOfServiceField;
        private string contactInstructionsField;

        [System.Xml.Serialization.XmlElement]
        public TelephoneType Phone
        {
            get { return this.phoneField; }
            set { this.phoneField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public AddressType Address
        {
            get { return this.addressField; }
            set { this.addressField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public OnlineResourceType OnlineResource
        {
            get { return this.onlineResourceField; }
            set { this.onlineResourceField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string HoursOfService
        {
            get { return this.hoursOfServiceField; }
            set { this.hoursOfServiceField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string ContactInstructions
        {
            get { return this.contactInstructionsField; }
            set { this.contactInstructionsField = value; }
        }
    }
}
