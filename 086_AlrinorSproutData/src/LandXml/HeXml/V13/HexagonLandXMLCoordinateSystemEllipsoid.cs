using System.Xml.Serialization;
using System.CodeDom.Compiler;

#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public partial class HexagonLandXMLCoordinateSystemEllipsoid {
        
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
        public double SemiMajorAxis  {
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
    }
}
