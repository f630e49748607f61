namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class StationResultsType {
        
        private string stdDevNorthField;
        
        private string stdDevEastField;
        
        private string stdDevHgtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevNorth {
            get {
                return this.stdDevNorthField;
            }
            set {
                this.stdDevNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevEast {
            get {
                return this.stdDevEastField;
            }
            set {
                this.stdDevEastField = value;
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
    }
}
