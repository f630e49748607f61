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
    public class Invert {
        
        private string descField;
        
        private double elevField;
        
        private inOut flowDirField;
        
        private string refPipeField;
        
        [XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double elev {
            get {
                return this.elevField;
            }
            set {
                this.elevField = value;
            }
        }

        [XmlAttributeAttribute()]
        public inOut flowDir {
            get {
                return this.flowDirField;
            }
            set {
                this.flowDirField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string refPipe {
            get {
                return this.refPipeField;
            }
            set {
                this.refPipeField = value;
            }
        }
    }
}
