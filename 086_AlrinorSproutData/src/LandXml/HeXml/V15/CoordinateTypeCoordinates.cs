namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class CoordinateTypeCoordinates {
        
        private CoordinateTypeCoordinatesWGS84 wGS84Field;

        private CoordinateTypeCoordinatesLocal localField;
        
        private CoordSysKind originalCoordSysKindField;

        private GeodeticDatumKind originalGeodeticDatumKindField;

        private HeightKindType originalHeightKindField;

        public CoordinateTypeCoordinates() {
            this.localField = new CoordinateTypeCoordinatesLocal();
            this.wGS84Field = new CoordinateTypeCoordinatesWGS84();
        }

        public CoordinateTypeCoordinatesWGS84 WGS84 {
            get {
                return this.wGS84Field;
            }
            set {
                this.wGS84Field = value;
            }
        }
        
        public CoordinateTypeCoordinatesLocal Local {
            get {
                return this.localField;
            }
            set {
                this.localField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind originalCoordSysKind {
            get {
                return this.originalCoordSysKindField;
            }
            set {
                this.originalCoordSysKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind originalGeodeticDatumKind {
            get {
                return this.originalGeodeticDatumKindField;
            }
            set {
                this.originalGeodeticDatumKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType originalHeightKind {
            get {
                return this.originalHeightKindField;
            }
            set {
                this.originalHeightKindField = value;
            }
        }
    }
}
