namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public partial class HexagonLandXMLApplicationResultsApplicationStakeout : ApplicationType {
        
        private System.Nullable<CoordinateKindType> stakeoutCoordinateSystemKindField;
        
        private System.Nullable<GeodeticDatumKindType> stakeoutDatumKindField;
        
        private System.Nullable<HeightKindType> stakeoutHeightKindField;
        
        private string designPointIDField;
        
        private double designPointEastingField;
        
        private double designPointNorthingField;
        
        private System.Nullable<double> designPointEllHeightField;
        
        private System.Nullable<double> designPointOrthoHeightField;
        
        private System.Nullable<double> designPointHeightOffsetField;
        
        private string stakedPointIDField;
        
        private System.Nullable<double> stakedPointAzimuthField;
        
        private System.Nullable<bool> stakeoutDTMHeightField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateKindType StakeoutCoordinateSystemKind {
            get {
                if ((this.stakeoutCoordinateSystemKindField.HasValue == true)) {
                    return this.stakeoutCoordinateSystemKindField.Value;
                }
                else {
                    return CoordinateKindType.undefined;
                }
            }
            set {
                this.stakeoutCoordinateSystemKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutCoordinateSystemKindSpecified {
            get {
                return this.stakeoutCoordinateSystemKindField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.stakeoutCoordinateSystemKindField = new System.Nullable<CoordinateKindType>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKindType StakeoutDatumKind {
            get {
                if ((this.stakeoutDatumKindField.HasValue == true)) {
                    return this.stakeoutDatumKindField.Value;
                }
                else {
                    return GeodeticDatumKindType.WGS84;
                }
            }
            set {
                this.stakeoutDatumKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutDatumKindSpecified {
            get {
                return this.stakeoutDatumKindField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.stakeoutDatumKindField = new System.Nullable<GeodeticDatumKindType>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType StakeoutHeightKind {
            get {
                if ((this.stakeoutHeightKindField.HasValue == true)) {
                    return this.stakeoutHeightKindField.Value;
                }
                else {
                    return HeightKindType.undefined;
                }
            }
            set {
                this.stakeoutHeightKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightKindSpecified {
            get {
                return this.stakeoutHeightKindField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.stakeoutHeightKindField = new System.Nullable<HeightKindType>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DesignPointID {
            get {
                return this.designPointIDField;
            }
            set {
                this.designPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointEasting {
            get {
                return this.designPointEastingField;
            }
            set {
                this.designPointEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointNorthing {
            get {
                return this.designPointNorthingField;
            }
            set {
                this.designPointNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointEllHeight {
            get {
                if ((this.designPointEllHeightField.HasValue == true)) {
                    return this.designPointEllHeightField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.designPointEllHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointEllHeightSpecified {
            get {
                return this.designPointEllHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.designPointEllHeightField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointOrthoHeight {
            get {
                if ((this.designPointOrthoHeightField.HasValue == true)) {
                    return this.designPointOrthoHeightField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.designPointOrthoHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointOrthoHeightSpecified {
            get {
                return this.designPointOrthoHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.designPointOrthoHeightField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointHeightOffset {
            get {
                if ((this.designPointHeightOffsetField.HasValue == true)) {
                    return this.designPointHeightOffsetField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.designPointHeightOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointHeightOffsetSpecified {
            get {
                return this.designPointHeightOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.designPointHeightOffsetField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakedPointID {
            get {
                return this.stakedPointIDField;
            }
            set {
                this.stakedPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedPointAzimuth {
            get {
                if ((this.stakedPointAzimuthField.HasValue == true)) {
                    return this.stakedPointAzimuthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.stakedPointAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedPointAzimuthSpecified {
            get {
                return this.stakedPointAzimuthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.stakedPointAzimuthField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StakeoutDTMHeight {
            get {
                if ((this.stakeoutDTMHeightField.HasValue == true)) {
                    return this.stakeoutDTMHeightField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.stakeoutDTMHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutDTMHeightSpecified {
            get {
                return this.stakeoutDTMHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.stakeoutDTMHeightField = new System.Nullable<bool>();
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationReflineMeasure : RefLineCommon {
        
        private string refLineMeasPointIDField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineMeasPointID {
            get {
                return this.refLineMeasPointIDField;
            }
            set {
                this.refLineMeasPointIDField = value;
            }
        }
    }
}
