namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Invert {
        private string descField;
        private double elevField;
        
        private inOut flowDirField;
        
        private string refPipeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elev
        {
            get
            {
                return this.elevField;
            }
            set
            {
                this.elevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public inOut flowDir
        {
            get
            {
                return this.flowDirField;
            }
            set
            {
                this.flowDirField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refPipe
        {
            get
            {
                return this.refPipeField;
            }
            set
            {
                this.refPipeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool descSpecified
        {
            get
            {
                return !object.Equals(descField, null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevSpecified
        {
            get
            {
                return !object.Equals(elevField, null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flowDirSpecified
        {
            get
            {
                return !object.Equals(flowDirField, null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refPipeSpecified
        {
            get
            {
                return !object.Equals(refPipeField, null);
            }
        }
    }
}
