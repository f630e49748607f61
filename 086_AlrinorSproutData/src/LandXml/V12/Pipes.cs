namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class Pipes {
        
        private Units unitsField;
        
        private Pipe[] pipeField;
        
        private Feature[] featureField;
        
        [XmlElementAttribute()]
        public Units Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }

        [XmlElementAttribute("Pipe")]
        public Pipe[] Pipe {
            get {
                return this.pipeField;
            }
            set {
                this.pipeField = value;
            }
        }

        [XmlElementAttribute("Feature")]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
    }
}
