namespace Alrinor.Sprout.Data.LandXml.V10
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class Pipes
    {
        private Units unitsField;

        private Pipe[] pipeField;

        private Feature[] featureField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public Units Units
        {
            get
            {
                return unitsField;
            }
            set
            {
                unitsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Pipe")]
        public Pipe[] Pipe
        {
            get
            {
                return pipeField;
            }
            set
            {
                pipeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Feature
        {
            get
            {
                return featureField;
            }
            set
            {
                featureField = value;
            }
        }
    }
}
