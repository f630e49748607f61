namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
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
