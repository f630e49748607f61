namespace Alrinor.Sprout.Data.LandXml.HeXml.V11 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GeodeticCoordinateType {
        private double? latField;

        private double? lonField;

        private double? hghtEField;

        private double? hghthOField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lat {
            get {
                if (!this.latField.HasValue) {
                    return 0d;
                }
                return this.latField.Value;
            }
            set {
                this.latField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latSpecified {
            get {
                return this.latField.HasValue;
            }
            set {
                if (!value) {
                    this.latField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lon {
            get {
                if (!this.lonField.HasValue) {
                    return 0d;
                }
                return this.lonField.Value;
            }
            set {
                this.lonField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lonSpecified {
            get {
                return this.lonField.HasValue;
            }
            set {
                if (!value) {
                    this.lonField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtE {
            get {
                if (!this.hghtEField.HasValue) {
                    return 0d;
                }
                return this.hghtEField.Value;
            }
            set {
                this.hghtEField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghtESpecified {
            get {
                return this.hghtEField.HasValue;
            }
            set {
                if (!value) {
                    this.hghtEField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghthO {
            get {
                if (!this.hghthOField.HasValue) {
                    return 0d;
                }
                return this.hghthOField.Value;
            }
            set {
                this.hghthOField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghthOSpecified {
            get {
                return this.hghthOField.HasValue;
            }
            set {
                if (!value) {
                    this.hghthOField = null;
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CartesianCoordinateType {
        private double xField;

        private double yField;

        private double zField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CoordinateType {
        private CoordinateTypeCoordinates coordinatesField;

        public CoordinateType() {
            this.coordinatesField = new CoordinateTypeCoordinates();
        }

        public CoordinateTypeCoordinates Coordinates {
            get {
                return this.coordinatesField;
            }
            set {
                this.coordinatesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CoordinateTypeCoordinatesWGS84 {
        private CartesianCoordinateType cartesianField;

        private CoordinateTypeCoordinatesWGS84Geodetic geodeticField;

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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CoordinateTypeCoordinatesWGS84Geodetic : GeodeticCoordinateType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CoordinateTypeCoordinatesLocal {
        private CartesianCoordinateType cartesianField;

        private GeodeticCoordinateType geodeticField;

        private GridCoordinateType gridField;

        public CoordinateTypeCoordinatesLocal() {
            this.gridField = new GridCoordinateType();
            this.geodeticField = new GeodeticCoordinateType();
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

        public GeodeticCoordinateType Geodetic {
            get {
                return this.geodeticField;
            }
            set {
                this.geodeticField = value;
            }
        }

        public GridCoordinateType Grid {
            get {
                return this.gridField;
            }
            set {
                this.gridField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Approx1DTransformationType {
        private double parAField;

        private double parBField;

        private double parCField;

        private double x0Field;

        private double y0Field;

        private HeightKindType heightKindField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parA {
            get {
                return this.parAField;
            }
            set {
                this.parAField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parB {
            get {
                return this.parBField;
            }
            set {
                this.parBField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parC {
            get {
                return this.parCField;
            }
            set {
                this.parCField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double X0 {
            get {
                return this.x0Field;
            }
            set {
                this.x0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Y0 {
            get {
                return this.y0Field;
            }
            set {
                this.y0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKind {
            get {
                return this.heightKindField;
            }
            set {
                this.heightKindField = value;
            }
        }
    }
}
