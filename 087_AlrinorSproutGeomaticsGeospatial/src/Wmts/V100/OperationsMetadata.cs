namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.34234")]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows/1.1")]
    public class OperationsMetadata
    {
        private Operation[] operationField;
        private DomainType[] parameterField;
        private DomainType[] constraintField;
        private object extendedCapabilitiesField;

        [System.Xml.Serialization.XmlElement("Operation")]
        public Operation[] Operation
        {
            get { return this.operationField; }
            set { this.operationField = value; }
        }

        [System.Xml.Serialization.XmlElement("Parameter")]
        public DomainType[] Parameter
        {
            get { return this.parameterField; }
            set { this.parameterField = value; }
        }

        [System.Xml.Serialization.XmlElement("Constraint")]
        public DomainType[] Constraint
        {
            get { return this.constraintField; }
            set { this.constraintField = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public object ExtendedCapabilities
        {
            get { return this.extendedCapabilitiesField; }
            set { this.extendedCapabilitiesField = value; }
        }
    }
}
