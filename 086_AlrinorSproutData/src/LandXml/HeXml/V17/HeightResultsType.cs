namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    public class HeightResultsType {
        
        private string calcHgtField;
        
        private string diffHgtField;
        
        private string previousHgtField;
        
        private string stdDevHgtField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string calcHgt {
            get {
                return this.calcHgtField;
            }
            set {
                this.calcHgtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string diffHgt {
            get {
                return this.diffHgtField;
            }
            set {
                this.diffHgtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string previousHgt {
            get {
                return this.previousHgtField;
            }
            set {
                this.previousHgtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevHgt {
            get {
                return this.stdDevHgtField;
            }
            set {
                this.stdDevHgtField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Height { get; set; }
    }
}
