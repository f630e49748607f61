namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Pipes {
        private Units unitsField;
        private Pipe[] pipeField;
        private Feature[] featureField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Units Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Pipe", Order=1)]
        public Pipe[] Pipe {
            get {
                return this.pipeField;
            }
            set {
                this.pipeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitsSpecified {
            get {
                return !object.Equals(unitsField,null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PipeSpecified {
            get {
                return !object.Equals(pipeField,null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeatureSpecified {
            get {
                return !object.Equals(featureField,null);
            }
        }
    }
}
