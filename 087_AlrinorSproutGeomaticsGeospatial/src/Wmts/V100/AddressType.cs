namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class AddressType
    {
        private string[] deliveryPointField;
        private string cityField;
        private string administrativeAreaField;
        private string postalCodeField;
        private string countryField;
        private string[] electronicMailAddressField;

        [System.Xml.Serialization.XmlElement("DeliveryPoint")]
        public string[] DeliveryPoint
        {
            get { return this.deliveryPointField; }
            set { this.deliveryPointField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string City
        {
            get { return this.cityField; }
            set { this.cityField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string AdministrativeArea
        {
            get { return this.administrativeAreaField; }
            set { this.administrativeAreaField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string PostalCode
        {
            get { return this.postalCodeField; }
            set { this.postalCodeField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string Country
        {
            get { return this.countryField; }
            set { this.countryField = value; }
        }

        [System.Xml.Serialization.XmlElement("ElectronicMailAddress")]
        public string[] ElectronicMailAddress
        {
            get { return this.electronicMailAddressField; }
            set { this.electronicMailAddressField = value; }
        }
    }
}
