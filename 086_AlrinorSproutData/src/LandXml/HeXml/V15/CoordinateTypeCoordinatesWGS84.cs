namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class CoordinateTypeCoordinatesWGS84 {
        
        private CartesianCoordinateType cartesianField;
        
        private CoordinateTypeCoordinatesWGS84Geodetic geodeticField;
        
        public CoordinateTypeCoordinatesWGS84() {
            this.geodeticField = new CoordinateTypeCoordinatesWGS84Geodetic();
            this.cartesianField = new CartesianCoordinateType();
        }
        
        public CartesianCoordinateType Cartesian {
            get {
                return this.cartesianField;
            }
            set {
                this.cartesianField = value;
            }
        }
        
        public CoordinateTypeCoordinatesWGS84Geodetic Geodetic {
            get {
                return this.geodeticField;
            }
            set {
                this.geodeticField = value;
            }
        }
    }
}
