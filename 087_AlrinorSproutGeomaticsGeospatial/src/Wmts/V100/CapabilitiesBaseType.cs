namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class CapabilitiesBaseType
    {
        private ServiceIdentification serviceIdentificationField;
        private ServiceProvider serviceProviderField;
        private OperationsMetadata operationsMetadataField;
        private string versionField;
        private string updateSequenceField;

        [System.Xml.Serialization.XmlElement]
        public ServiceIdentification ServiceIdentification
        {
            get { return this.serviceIdentificationField; }
            set { this.serviceIdentificationField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public ServiceProvider ServiceProvider
        {
            get { return this.serviceProviderField; }
            set { this.serviceProviderField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public OperationsMetadata OperationsMetadata
        {
            get { return this.operationsMetadataField; }
            set { this.operationsMetadataField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string version
        {
            get { return this.versionField; }
            set { this.versionField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string updateSequence
        {
            get { return this.updateSequenceField; }
            set { this.updateSequenceField = value; }
        }
    }
}
