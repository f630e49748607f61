#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLApplicationResultsApplicationRefLineStakeout : RefLineCommon {
        
        private string refLineStakePointIDField;
        
        private System.Nullable<double> refLineDesignDistStartField;
        
        private System.Nullable<double> refLineDesignDistEndField;
        
        private System.Nullable<double> refLineDesignHtOffsetField;
        
        private System.Nullable<double> refLineDesignOffsetField;
        
        private string refLineDesignPointIDField;
        
        private System.Nullable<double> refLineDesignPointEastField;
        
        private System.Nullable<double> refLineDesignPointNorthField;
        
        private System.Nullable<double> refLineDesignPointOrthoHtField;
        
        private System.Nullable<double> refLineVertShiftField;
        
        private System.Nullable<bool> refLineDTMField;
        
        private string refLinePOIField;
        
        private string refLineVertPOIField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineStakePointID {
            get {
                return this.refLineStakePointIDField;
            }
            set {
                this.refLineStakePointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignDistStart {
            get {
                if (this.refLineDesignDistStartField.HasValue) {
                    return this.refLineDesignDistStartField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.refLineDesignDistStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignDistStartSpecified {
            get {
                return this.refLineDesignDistStartField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignDistStartField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignDistEnd {
            get {
                if (this.refLineDesignDistEndField.HasValue) {
                    return this.refLineDesignDistEndField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.refLineDesignDistEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignDistEndSpecified {
            get {
                return this.refLineDesignDistEndField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignDistEndField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHtOffset {
            get {
                if (this.refLineDesignHtOffsetField.HasValue) {
                    return this.refLineDesignHtOffsetField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.refLineDesignHtOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHtOffsetSpecified {
            get {
                return this.refLineDesignHtOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignHtOffsetField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignOffset {
            get {
                if (this.refLineDesignOffsetField.HasValue) {
                    return this.refLineDesignOffsetField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.refLineDesignOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignOffsetSpecified {
            get {
                return this.refLineDesignOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignOffsetField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointID {
            get {
                return this.refLineDesignPointIDField;
            }
            set {
                this.refLineDesignPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointEast {
            get {
                if (this.refLineDesignPointEastField.HasValue) {
                    return this.refLineDesignPointEastField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.refLineDesignPointEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointEastSpecified {
            get {
                return this.refLineDesignPointEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignPointEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointNorth {
            get {
                if (this.refLineDesignPointNorthField.HasValue) {
                    return this.refLineDesignPointNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.refLineDesignPointNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointNorthSpecified {
            get {
                return this.refLineDesignPointNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignPointNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointOrthoHt {
            get {
                if (this.refLineDesignPointOrthoHtField.HasValue) {
                    return this.refLineDesignPointOrthoHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.refLineDesignPointOrthoHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointOrthoHtSpecified {
            get {
                return this.refLineDesignPointOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignPointOrthoHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineVertShift {
            get {
                if (this.refLineVertShiftField.HasValue) {
                    return this.refLineVertShiftField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.refLineVertShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineVertShiftSpecified {
            get {
                return this.refLineVertShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineVertShiftField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineDTM {
            get {
                if (this.refLineDTMField.HasValue) {
                    return this.refLineDTMField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.refLineDTMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDTMSpecified {
            get {
                return this.refLineDTMField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDTMField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLinePOI {
            get {
                return this.refLinePOIField;
            }
            set {
                this.refLinePOIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineVertPOI {
            get {
                return this.refLineVertPOIField;
            }
            set {
                this.refLineVertPOIField = value;
            }
        }
    }
}

#pragma warning restore 1591
