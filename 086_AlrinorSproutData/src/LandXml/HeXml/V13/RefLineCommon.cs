namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RefLineCommon : ApplicationType {
        
        private CoordSysKind? refLineCoordSysKindField;
        
        private GeodeticDatumKind? refLineDatumKindField;
        
        private HeightKindType? refLineHeightKindField;
        
        private string refLine_IDField;
        
        private double? refLineAzimuthField;
        
        private double? refLineGradeField;
        
        private string refLineStartPointIDField;
        
        private double? refLineStartPointEastField;
        
        private double? refLineStartPointNorthField;
        
        private double? refLineStartPointOrthoHeightField;
        
        private string refLineEndPointIDField;
        
        private double? refLineEndPointEastField;
        
        private double? refLineEndPointNorthField;
        
        private double? refLineEndPointOrthoHtField;
        
        private double? refLineLengthField;
        
        private double? refLineChainageField;
        
        private string refLineControlJobNameField;
        
        private double? refLineHtOffsetField;
        
        private string refLineTypeField;
        
        private double? refLineOffsetField;
        
        private double? refLineBasePointEastField;
        
        private double? refLineBasePointNorthField;
        
        private double? refLineMeasHDHingeField;
        
        private double? refLineMeasSDHingeField;
        
        private double? refLineMeasStkDesignChainageField;
        
        private double? refLineMeasStkChainageField;
        
        private double? refLineMeasStkOffsetField;
        
        private double? refLineMeasStkHtOffsetField;
        
        private double? refLineMeasStkDistStartField;
        
        private double? refLineMeasStkDistEndField;
        
        private double? refLineDesignSlopeRatioField;
        
        private double? refLineDesignHingeHorField;
        
        private double? refLineDesignHingeVertField;
        
        private double? refLineArcRadiusField;
        
        private double? refLineArcLengthField;
        
        private string refLineArcStartPointIDField;
        
        private double? refLineArcStartPointEastingField;
        
        private double? refLineArcStartPointNorthingField;
        
        private double? refLineArcStartPointOrthoHtField;
        
        private string refLineArc2ndPointIDField;
        
        private double? refLineArc2ndPointEastingField;
        
        private double? refLineArc2ndPointNorthingField;
        
        private double? refLineArc2ndPointOrthoHtField;
        
        private string refLineArcEndPointIDField;
        
        private double? refLineArcEndPointEastingField;
        
        private double? refLineArcEndPointNorthingField;
        
        private double? refLineArcEndPointOrthoHtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind RefLineCoordSysKind {
            get {
                if (this.refLineCoordSysKindField.HasValue) {
                    return this.refLineCoordSysKindField.Value;
                }
                return CoordSysKind.Cartesian;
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
                if (!value) {
                    this.refLineCoordSysKindField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind RefLineDatumKind {
            get {
                if (this.refLineDatumKindField.HasValue) {
                    return this.refLineDatumKindField.Value;
                }
                return GeodeticDatumKind.WGS84;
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
                if (!value) {
                    this.refLineDatumKindField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType RefLineHeightKind {
            get {
                if (this.refLineHeightKindField.HasValue) {
                    return this.refLineHeightKindField.Value;
                }
                return HeightKindType.undefined;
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
                if (!value) {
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
                if (this.refLineAzimuthField.HasValue) {
                    return this.refLineAzimuthField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineAzimuthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineGrade {
            get {
                if (this.refLineGradeField.HasValue) {
                    return this.refLineGradeField.Value;
                }
                return 0;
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
                if (!value) {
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
                if (this.refLineStartPointEastField.HasValue) {
                    return this.refLineStartPointEastField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineStartPointEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointNorth {
            get {
                if (this.refLineStartPointNorthField.HasValue) {
                    return this.refLineStartPointNorthField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineStartPointNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointOrthoHeight {
            get {
                if (this.refLineStartPointOrthoHeightField.HasValue) {
                    return this.refLineStartPointOrthoHeightField.Value;
                }
                return 0;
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
                if (!value) {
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
                if (this.refLineEndPointEastField.HasValue) {
                    return this.refLineEndPointEastField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineEndPointEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointNorth {
            get {
                if (this.refLineEndPointNorthField.HasValue) {
                    return this.refLineEndPointNorthField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineEndPointNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointOrthoHt {
            get {
                if (this.refLineEndPointOrthoHtField.HasValue) {
                    return this.refLineEndPointOrthoHtField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineEndPointOrthoHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineLength {
            get {
                if (this.refLineLengthField.HasValue) {
                    return this.refLineLengthField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineLengthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineChainage {
            get {
                if (this.refLineChainageField.HasValue) {
                    return this.refLineChainageField.Value;
                }
                return 0;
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
                if (!value) {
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
                if (this.refLineHtOffsetField.HasValue) {
                    return this.refLineHtOffsetField.Value;
                }
                return 0;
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
                if (!value) {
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
                if (this.refLineOffsetField.HasValue) {
                    return this.refLineOffsetField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineOffsetField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineBasePointEast {
            get {
                if (this.refLineBasePointEastField.HasValue) {
                    return this.refLineBasePointEastField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineBasePointEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineBasePointNorth {
            get {
                if (this.refLineBasePointNorthField.HasValue) {
                    return this.refLineBasePointNorthField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineBasePointNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasHDHinge {
            get {
                if (this.refLineMeasHDHingeField.HasValue) {
                    return this.refLineMeasHDHingeField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineMeasHDHingeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasSDHinge {
            get {
                if (this.refLineMeasSDHingeField.HasValue) {
                    return this.refLineMeasSDHingeField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineMeasSDHingeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDesignChainage {
            get {
                if (this.refLineMeasStkDesignChainageField.HasValue) {
                    return this.refLineMeasStkDesignChainageField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineMeasStkDesignChainageField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkChainage {
            get {
                if (this.refLineMeasStkChainageField.HasValue) {
                    return this.refLineMeasStkChainageField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineMeasStkChainageField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkOffset {
            get {
                if (this.refLineMeasStkOffsetField.HasValue) {
                    return this.refLineMeasStkOffsetField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineMeasStkOffsetField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkHtOffset {
            get {
                if (this.refLineMeasStkHtOffsetField.HasValue) {
                    return this.refLineMeasStkHtOffsetField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineMeasStkHtOffsetField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDistStart {
            get {
                if (this.refLineMeasStkDistStartField.HasValue) {
                    return this.refLineMeasStkDistStartField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineMeasStkDistStartField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDistEnd {
            get {
                if (this.refLineMeasStkDistEndField.HasValue) {
                    return this.refLineMeasStkDistEndField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineMeasStkDistEndField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignSlopeRatio {
            get {
                if (this.refLineDesignSlopeRatioField.HasValue) {
                    return this.refLineDesignSlopeRatioField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineDesignSlopeRatioField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeHor {
            get {
                if (this.refLineDesignHingeHorField.HasValue) {
                    return this.refLineDesignHingeHorField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineDesignHingeHorField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeVert {
            get {
                if (this.refLineDesignHingeVertField.HasValue) {
                    return this.refLineDesignHingeVertField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineDesignHingeVertField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcRadius {
            get {
                if (this.refLineArcRadiusField.HasValue) {
                    return this.refLineArcRadiusField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineArcRadiusField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcLength {
            get {
                if (this.refLineArcLengthField.HasValue) {
                    return this.refLineArcLengthField.Value;
                }
                return 0;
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
                if (!value) {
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
                if (this.refLineArcStartPointEastingField.HasValue) {
                    return this.refLineArcStartPointEastingField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineArcStartPointEastingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointNorthing {
            get {
                if (this.refLineArcStartPointNorthingField.HasValue) {
                    return this.refLineArcStartPointNorthingField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineArcStartPointNorthingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointOrthoHt {
            get {
                if (this.refLineArcStartPointOrthoHtField.HasValue) {
                    return this.refLineArcStartPointOrthoHtField.Value;
                }
                return 0;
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
                if (!value) {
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
                if (this.refLineArc2ndPointEastingField.HasValue) {
                    return this.refLineArc2ndPointEastingField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineArc2ndPointEastingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointNorthing {
            get {
                if (this.refLineArc2ndPointNorthingField.HasValue) {
                    return this.refLineArc2ndPointNorthingField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineArc2ndPointNorthingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointOrthoHt {
            get {
                if (this.refLineArc2ndPointOrthoHtField.HasValue) {
                    return this.refLineArc2ndPointOrthoHtField.Value;
                }
                return 0;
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
                if (!value) {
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
                if (this.refLineArcEndPointEastingField.HasValue) {
                    return this.refLineArcEndPointEastingField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineArcEndPointEastingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointNorthing {
            get {
                if (this.refLineArcEndPointNorthingField.HasValue) {
                    return this.refLineArcEndPointNorthingField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineArcEndPointNorthingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointOrthoHt {
            get {
                if (this.refLineArcEndPointOrthoHtField.HasValue) {
                    return this.refLineArcEndPointOrthoHtField.Value;
                }
                return 0;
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
                if (!value) {
                    this.refLineArcEndPointOrthoHtField = null;
                }
            }
        }
    }
}
