namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.Serializable()]
    public class HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection {
        
        private double falseEField;
        
        private double falseNField;
        
        private double lambda0Field;
        
        private double phi0Field;
        
        private double scale0Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE {
            get {
                return this.falseEField;
            }
            set {
                this.falseEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN {
            get {
                return this.falseNField;
            }
            set {
                this.falseNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0 {
            get {
                return this.lambda0Field;
            }
            set {
                this.lambda0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0 {
            get {
                return this.phi0Field;
            }
            set {
                this.phi0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale0 {
            get {
                return this.scale0Field;
            }
            set {
                this.scale0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double longitudeOfOrigin { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latitudeOfOrigin { get; set; }
    }
}
