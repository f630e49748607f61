using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemEllipsoid {
        
        private string nameField;
        
        private double semiMajorAxisField;
        
        private double reciprocFlatteningField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("semiMajorAxis")]
        public double SemiMajorAxis {
            get {
                return this.semiMajorAxisField;
            }
            set {
                this.semiMajorAxisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("reciprocFlattening")]
        public double ReciprocFlattening {
            get {
                return this.reciprocFlatteningField;
            }
            set {
                this.reciprocFlatteningField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ellipsoidName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flattening { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flat { get; set; }
    }
}
