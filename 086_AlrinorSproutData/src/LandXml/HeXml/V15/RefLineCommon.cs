namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute("RefLineCommon", Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class RefLineCommon : ApplicationType {
        
        private System.Nullable<CoordSysKind> refLineCoordSysKindField;
        
        private System.Nullable<GeodeticDatumKind> refLineDatumKindField;
        
        private System.Nullable<HeightKindType> refLineHeightKindField;
        
        private string refLine_IDField;
        
        private System.Nullable<double> refLineAzimuthField;
        
        private System.Nullable<double> refLineGradeField;
        
        private string refLineStartPointIDField;
        
        private System.Nullable<double> refLineStartPointEastField;
        
        private System.Nullable<double> refLineStartPointNorthField;
        
        private System.Nullable<double> refLineStartPointOrthoHeightField;
        
        private string refLineEndPointIDField;
        
        private System.Nullable<double> refLineEndPointEastField;
        
        private System.Nullable<double> refLineEndPointNorthField;
        
        private System.Nullable<double> refLineEndPointOrthoHtField;
        
        private System.Nullable<double> refLineLengthField;
        
        private System.Nullable<double> refLineChainageField;
        
        private string refLineControlJobNameField;
        
        private System.Nullable<double> refLineHtOffsetField;
        
        private string refLineTypeField;
        
        private System.Nullable<double> refLineOffsetField;
        
        private System.Nullable<double> refLineBasePointEastField;
        
        private System.Nullable<double> refLineBasePointNorthField;
        
        private System.Nullable<double> refLineMeasHDHingeField;
        
        private System.Nullable<double> refLineMeasSDHingeField;
        
        private System.Nullable<double> refLineMeasStkDesignChainageField;
        
        private System.Nullable<double> refLineMeasStkChainageField;
        
        private System.Nullable<double> refLineMeasStkOffsetField;
        
        private System.Nullable<double> refLineMeasStkHtOffsetField;
        
        private System.Nullable<double> refLineMeasStkDistStartField;
        
        private System.Nullable<double> refLineMeasStkDistEndField;
        
        private System.Nullable<double> refLineDesignSlopeRatioField;
        
        private System.Nullable<double> refLineDesignHingeHorField;
        
        private System.Nullable<double> refLineDesignHingeVertField;
        
        private System.Nullable<double> refLineArcRadiusField;
        
        private System.Nullable<double> refLineArcLengthField;
        
        private string refLineArcStartPointIDField;
        
        private System.Nullable<double> refLineArcStartPointEastingField;
        
        private System.Nullable<double> refLineArcStartPointNorthingField;
        
        private System.Nullable<double> refLineArcStartPointOrthoHtField;
        
        private string refLineArc2ndPointIDField;
        
        private System.Nullable<double> refLineArc2ndPointEastingField;
        
        private System.Nullable<double> refLineArc2ndPointNorthingField;
        
        private System.Nullable<double> refLineArc2ndPointOrthoHtField;
        
        private string refLineArcEndPointIDField;
        
        private System.Nullable<double> refLineArcEndPointEastingField;
        
        private System.Nullable<double> refLineArcEndPointNorthingField;
        
        private System.Nullable<double> refLineArcEndPointOrthoHtField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind RefLineCoordSysKind {
            get {
                if ((this.refLineCoordSysKindField == null)) {
                    return CoordSysKind.Cartesian;
                }
                else {
                    return this.refLineCoordSysKindField.Value;
                }
            }
            set {
                this.refLineCoordSysKindField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineCoordSysKindSpecified {
            get {
                return this.refLineCoordSysKindField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineCoordSysKindField = null;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind RefLineDatumKind {
            get {
                if ((this.refLineDatumKindField == null)) {
                    return GeodeticDatumKind.WGS84;
                }
                else {
                    return this.refLineDatumKindField.Value;
                }
            }
            set {
                this.refLineDatumKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDatumKindSpecified {
            get {
                return this.refLineDatumKindField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDatumKindField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType RefLineHeightKind {
            get {
                if ((this.refLineHeightKindField == null)) {
                    return HeightKindType.undefined;
                }
                else {
                    return this.refLineHeightKindField.Value;
                }
            }
            set {
                this.refLineHeightKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeightKindSpecified {
            get {
                return this.refLineHeightKindField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineHeightKindField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLine_ID {
            get {
                return this.refLine_IDField;
            }
            set {
                this.refLine_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineAzimuth {
            get {
                if ((this.refLineAzimuthField == null)) {
                    return 0;
                }
                else {
                    return this.refLineAzimuthField.Value;
                }
            }
            set {
                this.refLineAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineAzimuthSpecified {
            get {
                return this.refLineAzimuthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineAzimuthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineGrade {
            get {
                if ((this.refLineGradeField == null)) {
                    return 0;
                }
                else {
                    return this.refLineGradeField.Value;
                }
            }
            set {
                this.refLineGradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineGradeSpecified {
            get {
                return this.refLineGradeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineGradeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineStartPointID {
            get {
                return this.refLineStartPointIDField;
            }
            set {
                this.refLineStartPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointEast {
            get {
                if ((this.refLineStartPointEastField == null)) {
                    return 0;
                }
                else {
                    return this.refLineStartPointEastField.Value;
                }
            }
            set {
                this.refLineStartPointEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointEastSpecified {
            get {
                return this.refLineStartPointEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineStartPointEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointNorth {
            get {
                if ((this.refLineStartPointNorthField == null)) {
                    return 0;
                }
                else {
                    return this.refLineStartPointNorthField.Value;
                }
            }
            set {
                this.refLineStartPointNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointNorthSpecified {
            get {
                return this.refLineStartPointNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineStartPointNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointOrthoHeight {
            get {
                if ((this.refLineStartPointOrthoHeightField == null)) {
                    return 0;
                }
                else {
                    return this.refLineStartPointOrthoHeightField.Value;
                }
            }
            set {
                this.refLineStartPointOrthoHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointOrthoHeightSpecified {
            get {
                return this.refLineStartPointOrthoHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineStartPointOrthoHeightField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineEndPointID {
            get {
                return this.refLineEndPointIDField;
            }
            set {
                this.refLineEndPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointEast {
            get {
                if ((this.refLineEndPointEastField == null)) {
                    return 0;
                }
                else {
                    return this.refLineEndPointEastField.Value;
                }
            }
            set {
                this.refLineEndPointEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointEastSpecified {
            get {
                return this.refLineEndPointEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineEndPointEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointNorth {
            get {
                if ((this.refLineEndPointNorthField == null)) {
                    return 0;
                }
                else {
                    return this.refLineEndPointNorthField.Value;
                }
            }
            set {
                this.refLineEndPointNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointNorthSpecified {
            get {
                return this.refLineEndPointNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineEndPointNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointOrthoHt {
            get {
                if ((this.refLineEndPointOrthoHtField == null)) {
                    return 0;
                }
                else {
                    return this.refLineEndPointOrthoHtField.Value;
                }
            }
            set {
                this.refLineEndPointOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointOrthoHtSpecified {
            get {
                return this.refLineEndPointOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineEndPointOrthoHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineLength {
            get {
                if ((this.refLineLengthField == null)) {
                    return 0;
                }
                else {
                    return this.refLineLengthField.Value;
                }
            }
            set {
                this.refLineLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineLengthSpecified {
            get {
                return this.refLineLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineLengthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineChainage {
            get {
                if ((this.refLineChainageField == null)) {
                    return 0;
                }
                else {
                    return this.refLineChainageField.Value;
                }
            }
            set {
                this.refLineChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineChainageSpecified {
            get {
                return this.refLineChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineChainageField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineControlJobName {
            get {
                return this.refLineControlJobNameField;
            }
            set {
                this.refLineControlJobNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHtOffset {
            get {
                if ((this.refLineHtOffsetField == null)) {
                    return 0;
                }
                else {
                    return this.refLineHtOffsetField.Value;
                }
            }
            set {
                this.refLineHtOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHtOffsetSpecified {
            get {
                return this.refLineHtOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineHtOffsetField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineType {
            get {
                return this.refLineTypeField;
            }
            set {
                this.refLineTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineOffset {
            get {
                if ((this.refLineOffsetField == null)) {
                    return 0;
                }
                else {
                    return this.refLineOffsetField.Value;
                }
            }
            set {
                this.refLineOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineOffsetSpecified {
            get {
                return this.refLineOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineOffsetField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineBasePointEast {
            get {
                if ((this.refLineBasePointEastField == null)) {
                    return 0;
                }
                else {
                    return this.refLineBasePointEastField.Value;
                }
            }
            set {
                this.refLineBasePointEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineBasePointEastSpecified {
            get {
                return this.refLineBasePointEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineBasePointEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineBasePointNorth {
            get {
                if ((this.refLineBasePointNorthField == null)) {
                    return 0;
                }
                else {
                    return this.refLineBasePointNorthField.Value;
                }
            }
            set {
                this.refLineBasePointNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineBasePointNorthSpecified {
            get {
                return this.refLineBasePointNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineBasePointNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasHDHinge {
            get {
                if ((this.refLineMeasHDHingeField == null)) {
                    return 0;
                }
                else {
                    return this.refLineMeasHDHingeField.Value;
                }
            }
            set {
                this.refLineMeasHDHingeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasHDHingeSpecified {
            get {
                return this.refLineMeasHDHingeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineMeasHDHingeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasSDHinge {
            get {
                if ((this.refLineMeasSDHingeField == null)) {
                    return 0;
                }
                else {
                    return this.refLineMeasSDHingeField.Value;
                }
            }
            set {
                this.refLineMeasSDHingeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasSDHingeSpecified {
            get {
                return this.refLineMeasSDHingeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineMeasSDHingeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDesignChainage {
            get {
                if ((this.refLineMeasStkDesignChainageField == null)) {
                    return 0;
                }
                else {
                    return this.refLineMeasStkDesignChainageField.Value;
                }
            }
            set {
                this.refLineMeasStkDesignChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkDesignChainageSpecified {
            get {
                return this.refLineMeasStkDesignChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineMeasStkDesignChainageField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkChainage {
            get {
                if ((this.refLineMeasStkChainageField == null)) {
                    return 0;
                }
                else {
                    return this.refLineMeasStkChainageField.Value;
                }
            }
            set {
                this.refLineMeasStkChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkChainageSpecified {
            get {
                return this.refLineMeasStkChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineMeasStkChainageField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkOffset {
            get {
                if ((this.refLineMeasStkOffsetField == null)) {
                    return 0;
                }
                else {
                    return this.refLineMeasStkOffsetField.Value;
                }
            }
            set {
                this.refLineMeasStkOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkOffsetSpecified {
            get {
                return this.refLineMeasStkOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineMeasStkOffsetField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkHtOffset {
            get {
                if ((this.refLineMeasStkHtOffsetField == null)) {
                    return 0;
                }
                else {
                    return this.refLineMeasStkHtOffsetField.Value;
                }
            }
            set {
                this.refLineMeasStkHtOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkHtOffsetSpecified {
            get {
                return this.refLineMeasStkHtOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineMeasStkHtOffsetField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDistStart {
            get {
                if ((this.refLineMeasStkDistStartField == null)) {
                    return 0;
                }
                else {
                    return this.refLineMeasStkDistStartField.Value;
                }
            }
            set {
                this.refLineMeasStkDistStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkDistStartSpecified {
            get {
                return this.refLineMeasStkDistStartField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineMeasStkDistStartField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDistEnd {
            get {
                if ((this.refLineMeasStkDistEndField == null)) {
                    return 0;
                }
                else {
                    return this.refLineMeasStkDistEndField.Value;
                }
            }
            set {
                this.refLineMeasStkDistEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkDistEndSpecified {
            get {
                return this.refLineMeasStkDistEndField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineMeasStkDistEndField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignSlopeRatio {
            get {
                if ((this.refLineDesignSlopeRatioField == null)) {
                    return 0;
                }
                else {
                    return this.refLineDesignSlopeRatioField.Value;
                }
            }
            set {
                this.refLineDesignSlopeRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignSlopeRatioSpecified {
            get {
                return this.refLineDesignSlopeRatioField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignSlopeRatioField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeHor {
            get {
                if ((this.refLineDesignHingeHorField == null)) {
                    return 0;
                }
                else {
                    return this.refLineDesignHingeHorField.Value;
                }
            }
            set {
                this.refLineDesignHingeHorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHingeHorSpecified {
            get {
                return this.refLineDesignHingeHorField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignHingeHorField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeVert {
            get {
                if ((this.refLineDesignHingeVertField == null)) {
                    return 0;
                }
                else {
                    return this.refLineDesignHingeVertField.Value;
                }
            }
            set {
                this.refLineDesignHingeVertField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHingeVertSpecified {
            get {
                return this.refLineDesignHingeVertField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineDesignHingeVertField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcRadius {
            get {
                if ((this.refLineArcRadiusField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArcRadiusField.Value;
                }
            }
            set {
                this.refLineArcRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcRadiusSpecified {
            get {
                return this.refLineArcRadiusField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArcRadiusField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcLength {
            get {
                if ((this.refLineArcLengthField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArcLengthField.Value;
                }
            }
            set {
                this.refLineArcLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcLengthSpecified {
            get {
                return this.refLineArcLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArcLengthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcStartPointID {
            get {
                return this.refLineArcStartPointIDField;
            }
            set {
                this.refLineArcStartPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointEasting {
            get {
                if ((this.refLineArcStartPointEastingField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArcStartPointEastingField.Value;
                }
            }
            set {
                this.refLineArcStartPointEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointEastingSpecified {
            get {
                return this.refLineArcStartPointEastingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArcStartPointEastingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointNorthing {
            get {
                if ((this.refLineArcStartPointNorthingField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArcStartPointNorthingField.Value;
                }
            }
            set {
                this.refLineArcStartPointNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointNorthingSpecified {
            get {
                return this.refLineArcStartPointNorthingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArcStartPointNorthingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointOrthoHt {
            get {
                if ((this.refLineArcStartPointOrthoHtField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArcStartPointOrthoHtField.Value;
                }
            }
            set {
                this.refLineArcStartPointOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointOrthoHtSpecified {
            get {
                return this.refLineArcStartPointOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArcStartPointOrthoHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArc2ndPointID {
            get {
                return this.refLineArc2ndPointIDField;
            }
            set {
                this.refLineArc2ndPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointEasting {
            get {
                if ((this.refLineArc2ndPointEastingField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArc2ndPointEastingField.Value;
                }
            }
            set {
                this.refLineArc2ndPointEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointEastingSpecified {
            get {
                return this.refLineArc2ndPointEastingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArc2ndPointEastingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointNorthing {
            get {
                if ((this.refLineArc2ndPointNorthingField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArc2ndPointNorthingField.Value;
                }
            }
            set {
                this.refLineArc2ndPointNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointNorthingSpecified {
            get {
                return this.refLineArc2ndPointNorthingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArc2ndPointNorthingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointOrthoHt {
            get {
                if ((this.refLineArc2ndPointOrthoHtField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArc2ndPointOrthoHtField.Value;
                }
            }
            set {
                this.refLineArc2ndPointOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointOrthoHtSpecified {
            get {
                return this.refLineArc2ndPointOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArc2ndPointOrthoHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcEndPointID {
            get {
                return this.refLineArcEndPointIDField;
            }
            set {
                this.refLineArcEndPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointEasting {
            get {
                if ((this.refLineArcEndPointEastingField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArcEndPointEastingField.Value;
                }
            }
            set {
                this.refLineArcEndPointEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndPointEastingSpecified {
            get {
                return this.refLineArcEndPointEastingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArcEndPointEastingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointNorthing {
            get {
                if ((this.refLineArcEndPointNorthingField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArcEndPointNorthingField.Value;
                }
            }
            set {
                this.refLineArcEndPointNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndPointNorthingSpecified {
            get {
                return this.refLineArcEndPointNorthingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArcEndPointNorthingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointOrthoHt {
            get {
                if ((this.refLineArcEndPointOrthoHtField == null)) {
                    return 0;
                }
                else {
                    return this.refLineArcEndPointOrthoHtField.Value;
                }
            }
            set {
                this.refLineArcEndPointOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndPointOrthoHtSpecified {
            get {
                return this.refLineArcEndPointOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refLineArcEndPointOrthoHtField = null;
                }
            }
        }
    }
}
