namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemEllipsoid {
        
        private string nameField;
        
        private double semiMajorAxisField;
        
        private double reciprocFlatteningField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("semiMajorAxis")]
        public double SemiMajorAxis {
            get {
                return this.semiMajorAxisField;
            }
            set {
                this.semiMajorAxisField = value;
            }
        }
        
        /// <remarks/>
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
