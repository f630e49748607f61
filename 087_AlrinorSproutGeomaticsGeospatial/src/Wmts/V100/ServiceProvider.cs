namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows/1.1")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class ServiceProvider
    {
        private string providerNameField;
        private OnlineResourceType providerSiteField;
        private ResponsiblePartySubsetType serviceContactField;

        [System.Xml.Serialization.XmlElement]
        public string ProviderName
        {
            get { return this.providerNameField; }
            set { this.providerNameField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public OnlineResourceType ProviderSite
        {
            get { return this.providerSiteField; }
            set { this.providerSiteField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public ResponsiblePartySubsetType ServiceContact
        {
            get { return this.serviceContactField; }
            set { this.serviceContactField = value; }
        }
    }
}
