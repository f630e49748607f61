namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    public class StationResultsType {
        
        private string stdDevNorthField;
        
        private string stdDevEastField;
        
        private string stdDevHgtField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevNorth {
            get {
                return this.stdDevNorthField;
            }
            set {
                this.stdDevNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevEast {
            get {
                return this.stdDevEastField;
            }
            set {
                this.stdDevEastField = value;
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
        public string SDnorthing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SDeasting { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SDheight { get; set; }
    }
}
