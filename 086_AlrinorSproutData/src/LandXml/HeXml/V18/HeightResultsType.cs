namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HeightResultsType {
        
        private string calcHgtField;
        
        private string diffHgtField;
        
        private string previousHgtField;
        
        private string stdDevHgtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string calcHgt {
            get {
                return this.calcHgtField;
            }
            set {
                this.calcHgtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string diffHgt {
            get {
                return this.diffHgtField;
            }
            set {
                this.diffHgtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string previousHgt {
            get {
                return this.previousHgtField;
            }
            set {
                this.previousHgtField = value;
            }
        }
        
        /// <remarks/>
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
        public string calcHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refPosRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string residual { get; set; }
    }
}
