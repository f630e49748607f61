using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public class CartesianCoordinateType {
        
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
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public partial class GridCoordinateType {
        
        private System.Nullable<double> eField;
        
        private System.Nullable<double> nField;
        
        private System.Nullable<double> hghtEField;
        
        private System.Nullable<double> hghthOField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double e {
            get {
                if ((this.eField.HasValue == true)) {
                    return this.eField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.eField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eSpecified {
            get {
                return this.eField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.eField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double n {
            get {
                if ((this.nField.HasValue == true)) {
                    return this.nField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nSpecified {
            get {
                return this.nField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.nField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtE {
            get {
                if ((this.hghtEField.HasValue == true)) {
                    return this.hghtEField.Value;
                }
                else {
                    return 0;
                }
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
                if ((value == false)) {
                    this.hghtEField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghthO {
            get {
                if ((this.hghthOField.HasValue == true)) {
                    return this.hghthOField.Value;
                }
                else {
                    return 0;
                }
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
                if ((value == false)) {
                    this.hghthOField = default(System.Nullable<double>);
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public partial class GeodeticCoordinateType {
        
        private System.Nullable<double> latField;
        
        private System.Nullable<double> lonField;
        
        private System.Nullable<double> hghtEField;
        
        private System.Nullable<double> hghthOField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lat {
            get {
                if ((this.latField.HasValue == true)) {
                    return this.latField.Value;
                }
                else {
                    return 0;
                }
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
                if ((value == false)) {
                    this.latField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lon {
            get {
                if ((this.lonField.HasValue == true)) {
                    return this.lonField.Value;
                }
                else {
                    return 0;
                }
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
                if ((value == false)) {
                    this.lonField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtE {
            get {
                if ((this.hghtEField.HasValue == true)) {
                    return this.hghtEField.Value;
                }
                else {
                    return 0;
                }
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
                if ((value == false)) {
                    this.hghtEField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghthO {
            get {
                if ((this.hghthOField.HasValue == true)) {
                    return this.hghthOField.Value;
                }
                else {
                    return 0;
                }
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
                if ((value == false)) {
                    this.hghthOField = default(System.Nullable<double>);
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public class CoordinateTypeCoordinatesWGS84Geodetic : GeodeticCoordinateType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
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
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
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
}
