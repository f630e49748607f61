namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    public class RefLineCommon : ApplicationType {
        private CoordSysKind refLineCoordSysKindField;
        
        private bool refLineCoordSysKindFieldSpecified;
        
        private GeodeticDatumKind refLineDatumKindField;
        
        private bool refLineDatumKindFieldSpecified;
        
        private HeightKindType refLineHeightKindField;
        
        private bool refLineHeightKindFieldSpecified;
        
        private string refLine_IDField;
        
        private double refLineAzimuthField;
        
        private bool refLineAzimuthFieldSpecified;
        
        private double refLineGradeField;
        
        private bool refLineGradeFieldSpecified;
        
        private string refLineStartPointIDField;
        
        private double refLineStartPointEastField;
        
        private bool refLineStartPointEastFieldSpecified;
        
        private double refLineStartPointNorthField;
        
        private bool refLineStartPointNorthFieldSpecified;
        
        private double refLineStartPointOrthoHeightField;
        
        private bool refLineStartPointOrthoHeightFieldSpecified;
        
        private string refLineEndPointIDField;
        
        private double refLineEndPointEastField;
        
        private bool refLineEndPointEastFieldSpecified;
        
        private double refLineEndPointNorthField;
        
        private bool refLineEndPointNorthFieldSpecified;
        
        private double refLineEndPointOrthoHtField;
        
        private bool refLineEndPointOrthoHtFieldSpecified;
        
        private double refLineLengthField;
        
        private bool refLineLengthFieldSpecified;
        
        private double refLineChainageField;
        
        private bool refLineChainageFieldSpecified;
        
        private string refLineControlJobNameField;
        
        private double refLineHtOffsetField;
        
        private bool refLineHtOffsetFieldSpecified;
        
        private string refLineTypeField;
        
        private double refLineOffsetField;
        
        private bool refLineOffsetFieldSpecified;
        
        private double refLineBasePointEastField;
        
        private bool refLineBasePointEastFieldSpecified;
        
        private double refLineBasePointNorthField;
        
        private bool refLineBasePointNorthFieldSpecified;
        
        private double refLineMeasHDHingeField;
        
        private bool refLineMeasHDHingeFieldSpecified;
        
        private double refLineMeasSDHingeField;
        
        private bool refLineMeasSDHingeFieldSpecified;
        
        private double refLineMeasStkDesignChainageField;
        
        private bool refLineMeasStkDesignChainageFieldSpecified;
        
        private double refLineMeasStkChainageField;
        
        private bool refLineMeasStkChainageFieldSpecified;
        
        private double refLineMeasStkOffsetField;
        
        private bool refLineMeasStkOffsetFieldSpecified;
        
        private double refLineMeasStkHtOffsetField;
        
        private bool refLineMeasStkHtOffsetFieldSpecified;
        
        private double refLineMeasStkDistStartField;
        
        private bool refLineMeasStkDistStartFieldSpecified;
        
        private double refLineMeasStkDistEndField;
        
        private bool refLineMeasStkDistEndFieldSpecified;
        
        private double refLineDesignSlopeRatioField;
        
        private bool refLineDesignSlopeRatioFieldSpecified;
        
        private double refLineDesignHingeHorField;
        
        private bool refLineDesignHingeHorFieldSpecified;
        
        private double refLineDesignHingeVertField;
        
        private bool refLineDesignHingeVertFieldSpecified;
        
        private double refLineArcRadiusField;
        
        private bool refLineArcRadiusFieldSpecified;
        
        private double refLineArcLengthField;
        
        private bool refLineArcLengthFieldSpecified;
        
        private string refLineArcStartPointIDField;
        
        private double refLineArcStartPointEastingField;
        
        private bool refLineArcStartPointEastingFieldSpecified;
        
        private double refLineArcStartPointNorthingField;
        
        private bool refLineArcStartPointNorthingFieldSpecified;
        
        private double refLineArcStartPointOrthoHtField;
        
        private bool refLineArcStartPointOrthoHtFieldSpecified;
        
        private string refLineArc2ndPointIDField;
        
        private double refLineArc2ndPointEastingField;
        
        private bool refLineArc2ndPointEastingFieldSpecified;
        
        private double refLineArc2ndPointNorthingField;
        
        private bool refLineArc2ndPointNorthingFieldSpecified;
        
        private double refLineArc2ndPointOrthoHtField;
        
        private bool refLineArc2ndPointOrthoHtFieldSpecified;
        
        private string refLineArcEndPointIDField;
        
        private double refLineArcEndPointEastingField;
        
        private bool refLineArcEndPointEastingFieldSpecified;
        
        private double refLineArcEndPointNorthingField;
        
        private bool refLineArcEndPointNorthingFieldSpecified;
        
        private double refLineArcEndPointOrthoHtField;
        
        private bool refLineArcEndPointOrthoHtFieldSpecified;

        public RefLineCommon() {
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind RefLineCoordSysKind {
            get {
                return this.refLineCoordSysKindField;
            }
            set {
                this.refLineCoordSysKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineCoordSysKindSpecified {
            get {
                return this.refLineCoordSysKindFieldSpecified;
            }
            set {
                this.refLineCoordSysKindFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind RefLineDatumKind {
            get {
                return this.refLineDatumKindField;
            }
            set {
                this.refLineDatumKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDatumKindSpecified {
            get {
                return this.refLineDatumKindFieldSpecified;
            }
            set {
                this.refLineDatumKindFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType RefLineHeightKind {
            get {
                return this.refLineHeightKindField;
            }
            set {
                this.refLineHeightKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeightKindSpecified {
            get {
                return this.refLineHeightKindFieldSpecified;
            }
            set {
                this.refLineHeightKindFieldSpecified = value;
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
                return this.refLineAzimuthField;
            }
            set {
                this.refLineAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineAzimuthSpecified {
            get {
                return this.refLineAzimuthFieldSpecified;
            }
            set {
                this.refLineAzimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineGrade {
            get {
                return this.refLineGradeField;
            }
            set {
                this.refLineGradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineGradeSpecified {
            get {
                return this.refLineGradeFieldSpecified;
            }
            set {
                this.refLineGradeFieldSpecified = value;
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
                return this.refLineStartPointEastField;
            }
            set {
                this.refLineStartPointEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointEastSpecified {
            get {
                return this.refLineStartPointEastFieldSpecified;
            }
            set {
                this.refLineStartPointEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointNorth {
            get {
                return this.refLineStartPointNorthField;
            }
            set {
                this.refLineStartPointNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointNorthSpecified {
            get {
                return this.refLineStartPointNorthFieldSpecified;
            }
            set {
                this.refLineStartPointNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointOrthoHeight {
            get {
                return this.refLineStartPointOrthoHeightField;
            }
            set {
                this.refLineStartPointOrthoHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointOrthoHeightSpecified {
            get {
                return this.refLineStartPointOrthoHeightFieldSpecified;
            }
            set {
                this.refLineStartPointOrthoHeightFieldSpecified = value;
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
                return this.refLineEndPointEastField;
            }
            set {
                this.refLineEndPointEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointEastSpecified {
            get {
                return this.refLineEndPointEastFieldSpecified;
            }
            set {
                this.refLineEndPointEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointNorth {
            get {
                return this.refLineEndPointNorthField;
            }
            set {
                this.refLineEndPointNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointNorthSpecified {
            get {
                return this.refLineEndPointNorthFieldSpecified;
            }
            set {
                this.refLineEndPointNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointOrthoHt {
            get {
                return this.refLineEndPointOrthoHtField;
            }
            set {
                this.refLineEndPointOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointOrthoHtSpecified {
            get {
                return this.refLineEndPointOrthoHtFieldSpecified;
            }
            set {
                this.refLineEndPointOrthoHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineLength {
            get {
                return this.refLineLengthField;
            }
            set {
                this.refLineLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineLengthSpecified {
            get {
                return this.refLineLengthFieldSpecified;
            }
            set {
                this.refLineLengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineChainage {
            get {
                return this.refLineChainageField;
            }
            set {
                this.refLineChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineChainageSpecified {
            get {
                return this.refLineChainageFieldSpecified;
            }
            set {
                this.refLineChainageFieldSpecified = value;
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
                return this.refLineHtOffsetField;
            }
            set {
                this.refLineHtOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHtOffsetSpecified {
            get {
                return this.refLineHtOffsetFieldSpecified;
            }
            set {
                this.refLineHtOffsetFieldSpecified = value;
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
                return this.refLineOffsetField;
            }
            set {
                this.refLineOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineOffsetSpecified {
            get {
                return this.refLineOffsetFieldSpecified;
            }
            set {
                this.refLineOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineBasePointEast {
            get {
                return this.refLineBasePointEastField;
            }
            set {
                this.refLineBasePointEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineBasePointEastSpecified {
            get {
                return this.refLineBasePointEastFieldSpecified;
            }
            set {
                this.refLineBasePointEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineBasePointNorth {
            get {
                return this.refLineBasePointNorthField;
            }
            set {
                this.refLineBasePointNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineBasePointNorthSpecified {
            get {
                return this.refLineBasePointNorthFieldSpecified;
            }
            set {
                this.refLineBasePointNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasHDHinge {
            get {
                return this.refLineMeasHDHingeField;
            }
            set {
                this.refLineMeasHDHingeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasHDHingeSpecified {
            get {
                return this.refLineMeasHDHingeFieldSpecified;
            }
            set {
                this.refLineMeasHDHingeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasSDHinge {
            get {
                return this.refLineMeasSDHingeField;
            }
            set {
                this.refLineMeasSDHingeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasSDHingeSpecified {
            get {
                return this.refLineMeasSDHingeFieldSpecified;
            }
            set {
                this.refLineMeasSDHingeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDesignChainage {
            get {
                return this.refLineMeasStkDesignChainageField;
            }
            set {
                this.refLineMeasStkDesignChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkDesignChainageSpecified {
            get {
                return this.refLineMeasStkDesignChainageFieldSpecified;
            }
            set {
                this.refLineMeasStkDesignChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkChainage {
            get {
                return this.refLineMeasStkChainageField;
            }
            set {
                this.refLineMeasStkChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkChainageSpecified {
            get {
                return this.refLineMeasStkChainageFieldSpecified;
            }
            set {
                this.refLineMeasStkChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkOffset {
            get {
                return this.refLineMeasStkOffsetField;
            }
            set {
                this.refLineMeasStkOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkOffsetSpecified {
            get {
                return this.refLineMeasStkOffsetFieldSpecified;
            }
            set {
                this.refLineMeasStkOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkHtOffset {
            get {
                return this.refLineMeasStkHtOffsetField;
            }
            set {
                this.refLineMeasStkHtOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkHtOffsetSpecified {
            get {
                return this.refLineMeasStkHtOffsetFieldSpecified;
            }
            set {
                this.refLineMeasStkHtOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDistStart {
            get {
                return this.refLineMeasStkDistStartField;
            }
            set {
                this.refLineMeasStkDistStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkDistStartSpecified {
            get {
                return this.refLineMeasStkDistStartFieldSpecified;
            }
            set {
                this.refLineMeasStkDistStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDistEnd {
            get {
                return this.refLineMeasStkDistEndField;
            }
            set {
                this.refLineMeasStkDistEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkDistEndSpecified {
            get {
                return this.refLineMeasStkDistEndFieldSpecified;
            }
            set {
                this.refLineMeasStkDistEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignSlopeRatio {
            get {
                return this.refLineDesignSlopeRatioField;
            }
            set {
                this.refLineDesignSlopeRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignSlopeRatioSpecified {
            get {
                return this.refLineDesignSlopeRatioFieldSpecified;
            }
            set {
                this.refLineDesignSlopeRatioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeHor {
            get {
                return this.refLineDesignHingeHorField;
            }
            set {
                this.refLineDesignHingeHorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHingeHorSpecified {
            get {
                return this.refLineDesignHingeHorFieldSpecified;
            }
            set {
                this.refLineDesignHingeHorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeVert {
            get {
                return this.refLineDesignHingeVertField;
            }
            set {
                this.refLineDesignHingeVertField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHingeVertSpecified {
            get {
                return this.refLineDesignHingeVertFieldSpecified;
            }
            set {
                this.refLineDesignHingeVertFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcRadius {
            get {
                return this.refLineArcRadiusField;
            }
            set {
                this.refLineArcRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcRadiusSpecified {
            get {
                return this.refLineArcRadiusFieldSpecified;
            }
            set {
                this.refLineArcRadiusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcLength {
            get {
                return this.refLineArcLengthField;
            }
            set {
                this.refLineArcLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcLengthSpecified {
            get {
                return this.refLineArcLengthFieldSpecified;
            }
            set {
                this.refLineArcLengthFieldSpecified = value;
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
                return this.refLineArcStartPointEastingField;
            }
            set {
                this.refLineArcStartPointEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointEastingSpecified {
            get {
                return this.refLineArcStartPointEastingFieldSpecified;
            }
            set {
                this.refLineArcStartPointEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointNorthing {
            get {
                return this.refLineArcStartPointNorthingField;
            }
            set {
                this.refLineArcStartPointNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointNorthingSpecified {
            get {
                return this.refLineArcStartPointNorthingFieldSpecified;
            }
            set {
                this.refLineArcStartPointNorthingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointOrthoHt {
            get {
                return this.refLineArcStartPointOrthoHtField;
            }
            set {
                this.refLineArcStartPointOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointOrthoHtSpecified {
            get {
                return this.refLineArcStartPointOrthoHtFieldSpecified;
            }
            set {
                this.refLineArcStartPointOrthoHtFieldSpecified = value;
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
                return this.refLineArc2ndPointEastingField;
            }
            set {
                this.refLineArc2ndPointEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointEastingSpecified {
            get {
                return this.refLineArc2ndPointEastingFieldSpecified;
            }
            set {
                this.refLineArc2ndPointEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointNorthing {
            get {
                return this.refLineArc2ndPointNorthingField;
            }
            set {
                this.refLineArc2ndPointNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointNorthingSpecified {
            get {
                return this.refLineArc2ndPointNorthingFieldSpecified;
            }
            set {
                this.refLineArc2ndPointNorthingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointOrthoHt {
            get {
                return this.refLineArc2ndPointOrthoHtField;
            }
            set {
                this.refLineArc2ndPointOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointOrthoHtSpecified {
            get {
                return this.refLineArc2ndPointOrthoHtFieldSpecified;
            }
            set {
                this.refLineArc2ndPointOrthoHtFieldSpecified = value;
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
                return this.refLineArcEndPointEastingField;
            }
            set {
                this.refLineArcEndPointEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndPointEastingSpecified {
            get {
                return this.refLineArcEndPointEastingFieldSpecified;
            }
            set {
                this.refLineArcEndPointEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointNorthing {
            get {
                return this.refLineArcEndPointNorthingField;
            }
            set {
                this.refLineArcEndPointNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndPointNorthingSpecified {
            get {
                return this.refLineArcEndPointNorthingFieldSpecified;
            }
            set {
                this.refLineArcEndPointNorthingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointOrthoHt {
            get {
                return this.refLineArcEndPointOrthoHtField;
            }
            set {
                this.refLineArcEndPointOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndPointOrthoHtSpecified {
            get {
                return this.refLineArcEndPointOrthoHtFieldSpecified;
            }
            set {
                this.refLineArcEndPointOrthoHtFieldSpecified = value;
            }
        }

        private bool refLineDesignOffsetSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignOffsetSpecified {
            get {
                return this.refLineDesignOffsetSpecifiedField;
            }
            set {
                this.refLineDesignOffsetSpecifiedField = value;
            }
        }

        private double refLineDesignOffsetField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignOffset {
            get {
                return this.refLineDesignOffsetField;
            }
            set {
                this.refLineDesignOffsetField = value;
            }
        }

        private bool refLineDesignShiftSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignShiftSpecified {
            get {
                return this.refLineDesignShiftSpecifiedField;
            }
            set {
                this.refLineDesignShiftSpecifiedField = value;
            }
        }

        private double refLineDesignShiftField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignShift {
            get {
                return this.refLineDesignShiftField;
            }
            set {
                this.refLineDesignShiftField = value;
            }
        }

        private bool refLineDesignHeightOffsetSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHeightOffsetSpecified {
            get {
                return this.refLineDesignHeightOffsetSpecifiedField;
            }
            set {
                this.refLineDesignHeightOffsetSpecifiedField = value;
            }
        }

        private double refLineDesignHeightOffsetField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHeightOffset {
            get {
                return this.refLineDesignHeightOffsetField;
            }
            set {
                this.refLineDesignHeightOffsetField = value;
            }
        }

        private bool refLineDesignHingeHorizSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHingeHorizSpecified {
            get {
                return this.refLineDesignHingeHorizSpecifiedField;
            }
            set {
                this.refLineDesignHingeHorizSpecifiedField = value;
            }
        }

        private double refLineDesignHingeHorizOffsetField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeHorizOffset {
            get {
                return this.refLineDesignHingeHorizOffsetField;
            }
            set {
                this.refLineDesignHingeHorizOffsetField = value;
            }
        }

        private double refLineDesignHingeVertOffsetField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeVertOffset {
            get {
                return this.refLineDesignHingeVertOffsetField;
            }
            set {
                this.refLineDesignHingeVertOffsetField = value;
            }
        }

        private bool refLineRefIncField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineRefInc {
            get {
                return this.refLineRefIncField;
            }
            set {
                this.refLineRefIncField = value;
            }
        }

        private bool refLineRefIncSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineRefIncSpecified {
            get {
                return this.refLineRefIncSpecifiedField;
            }
            set {
                this.refLineRefIncSpecifiedField = value;
            }
        }

        private double refLineRefIncStEvalDistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineRefIncStEvalDist {
            get {
                return this.refLineRefIncStEvalDistField;
            }
            set {
                this.refLineRefIncStEvalDistField = value;
            }
        }

        private double refLineRefIncEndEvalDistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineRefIncEndEvalDist {
            get {
                return this.refLineRefIncEndEvalDistField;
            }
            set {
                this.refLineRefIncEndEvalDistField = value;
            }
        }

        private string refLineNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineName {
            get {
                return this.refLineNameField;
            }
            set {
                this.refLineNameField = value;
            }
        }

        private bool refLineStartPointElevationSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointElevationSpecified {
            get {
                return this.refLineStartPointElevationSpecifiedField;
            }
            set {
                this.refLineStartPointElevationSpecifiedField = value;
            }
        }

        private double refLineStartPointElevationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointElevation {
            get {
                return this.refLineStartPointElevationField;
            }
            set {
                this.refLineStartPointElevationField = value;
            }
        }

        private bool refLineEndPointElevationSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointElevationSpecified {
            get {
                return this.refLineEndPointElevationSpecifiedField;
            }
            set {
                this.refLineEndPointElevationSpecifiedField = value;
            }
        }

        private double refLineEndPointElevationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointElevation {
            get {
                return this.refLineEndPointElevationField;
            }
            set {
                this.refLineEndPointElevationField = value;
            }
        }

        private bool refLineStartPointDirectionSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointDirectionSpecified {
            get {
                return this.refLineStartPointDirectionSpecifiedField;
            }
            set {
                this.refLineStartPointDirectionSpecifiedField = value;
            }
        }

        private double refLineStartPointDirectionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointDirection {
            get {
                return this.refLineStartPointDirectionField;
            }
            set {
                this.refLineStartPointDirectionField = value;
            }
        }

        private bool refLineDesignStartPointGradeSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignStartPointGradeSpecified {
            get {
                return this.refLineDesignStartPointGradeSpecifiedField;
            }
            set {
                this.refLineDesignStartPointGradeSpecifiedField = value;
            }
        }

        private double refLineDesignStartPointGradeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignStartPointGrade {
            get {
                return this.refLineDesignStartPointGradeField;
            }
            set {
                this.refLineDesignStartPointGradeField = value;
            }
        }

        private string itemField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        private bool geodeticDatumSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool geodeticDatumSpecified {
            get {
                return this.geodeticDatumSpecifiedField;
            }
            set {
                this.geodeticDatumSpecifiedField = value;
            }
        }

        private GeodeticDatumKind geodeticDatumField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind geodeticDatum {
            get {
                return this.geodeticDatumField;
            }
            set {
                this.geodeticDatumField = value;
            }
        }

        private string refLine_StartPointIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLine_StartPointID {
            get {
                return this.refLine_StartPointIDField;
            }
            set {
                this.refLine_StartPointIDField = value;
            }
        }

        private bool refLineArc1stPointOrthoHtSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc1stPointOrthoHtSpecified {
            get {
                return this.refLineArc1stPointOrthoHtSpecifiedField;
            }
            set {
                this.refLineArc1stPointOrthoHtSpecifiedField = value;
            }
        }

        private double refLineArc1stPointOrthoHtField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc1stPointOrthoHt {
            get {
                return this.refLineArc1stPointOrthoHtField;
            }
            set {
                this.refLineArc1stPointOrthoHtField = value;
            }
        }

        private bool refLineDistanceSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDistanceSpecified {
            get {
                return this.refLineDistanceSpecifiedField;
            }
            set {
                this.refLineDistanceSpecifiedField = value;
            }
        }

        private double refLineDistanceField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDistance {
            get {
                return this.refLineDistanceField;
            }
            set {
                this.refLineDistanceField = value;
            }
        }

        private bool refLineERHSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineERHSpecified {
            get {
                return this.refLineERHSpecifiedField;
            }
            set {
                this.refLineERHSpecifiedField = value;
            }
        }

        private double refLineERHField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineERH {
            get {
                return this.refLineERHField;
            }
            set {
                this.refLineERHField = value;
            }
        }

        private bool refLineJobNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineJobName {
            get {
                return this.refLineJobNameField;
            }
            set {
                this.refLineJobNameField = value;
            }
        }

        private HeightKindType refLineLocalGridKindField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType RefLineLocalGridKind {
            get {
                return this.refLineLocalGridKindField;
            }
            set {
                this.refLineLocalGridKindField = value;
            }
        }

        private bool refLineLocalGridKindSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineLocalGridKindSpecified {
            get {
                return this.refLineLocalGridKindSpecifiedField;
            }
            set {
                this.refLineLocalGridKindSpecifiedField = value;
            }
        }

        private double refLineArcCenterPointEastingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcCenterPointEasting {
            get {
                return this.refLineArcCenterPointEastingField;
            }
            set {
                this.refLineArcCenterPointEastingField = value;
            }
        }

        private bool refLineArcCenterPointEastingSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcCenterPointEastingSpecified {
            get {
                return this.refLineArcCenterPointEastingSpecifiedField;
            }
            set {
                this.refLineArcCenterPointEastingSpecifiedField = value;
            }
        }

        private double refLineArcCenterPointNorthingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcCenterPointNorthing {
            get {
                return this.refLineArcCenterPointNorthingField;
            }
            set {
                this.refLineArcCenterPointNorthingField = value;
            }
        }

        private bool refLineArcCenterPointNorthingSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcCenterPointNorthingSpecified {
            get {
                return this.refLineArcCenterPointNorthingSpecifiedField;
            }
            set {
                this.refLineArcCenterPointNorthingSpecifiedField = value;
            }
        }

        private double refLineArcCenterPointOrthoHtField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcCenterPointOrthoHt {
            get {
                return this.refLineArcCenterPointOrthoHtField;
            }
            set {
                this.refLineArcCenterPointOrthoHtField = value;
            }
        }

        private bool refLineArcCenterPointOrthoHtSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcCenterPointOrthoHtSpecified {
            get {
                return this.refLineArcCenterPointOrthoHtSpecifiedField;
            }
            set {
                this.refLineArcCenterPointOrthoHtSpecifiedField = value;
            }
        }

        private double refLineStartPointOrthoHtField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointOrthoHt {
            get {
                return this.refLineStartPointOrthoHtField;
            }
            set {
                this.refLineStartPointOrthoHtField = value;
            }
        }

        private bool refLineStartPointOrthoHtSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointOrthoHtSpecified {
            get {
                return this.refLineStartPointOrthoHtSpecifiedField;
            }
            set {
                this.refLineStartPointOrthoHtSpecifiedField = value;
            }
        }

        private bool refLineSkewDistSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineSkewDistSpecified {
            get {
                return this.refLineSkewDistSpecifiedField;
            }
            set {
                this.refLineSkewDistSpecifiedField = value;
            }
        }

        private double refLineSkewDistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineSkewDist {
            get {
                return this.refLineSkewDistField;
            }
            set {
                this.refLineSkewDistField = value;
            }
        }

        private bool refLineSkewAngleSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineSkewAngleSpecified {
            get {
                return this.refLineSkewAngleSpecifiedField;
            }
            set {
                this.refLineSkewAngleSpecifiedField = value;
            }
        }

        private double refLineSkewAngleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineSkewAngle {
            get {
                return this.refLineSkewAngleField;
            }
            set {
                this.refLineSkewAngleField = value;
            }
        }

        private string refLineGridZoneDescField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineGridZoneDesc {
            get {
                return this.refLineGridZoneDescField;
            }
            set {
                this.refLineGridZoneDescField = value;
            }
        }

        private bool refLineGridZoneNumSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineGridZoneNumSpecified {
            get {
                return this.refLineGridZoneNumSpecifiedField;
            }
            set {
                this.refLineGridZoneNumSpecifiedField = value;
            }
        }

        private double refLineGridZoneNumField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineGridZoneNum {
            get {
                return this.refLineGridZoneNumField;
            }
            set {
                this.refLineGridZoneNumField = value;
            }
        }

        private double refLineMeasCoordEastField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasCoordEast {
            get {
                return this.refLineMeasCoordEastField;
            }
            set {
                this.refLineMeasCoordEastField = value;
            }
        }

        private bool refLineMeasCoordNorthField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineMeasCoordNorth {
            get {
                return this.refLineMeasCoordNorthField;
            }
            set {
                this.refLineMeasCoordNorthField = value;
            }
        }

        private double refLineMeasCoordElevField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasCoordElev {
            get {
                return this.refLineMeasCoordElevField;
            }
            set {
                this.refLineMeasCoordElevField = value;
            }
        }

        private bool refLineElevationSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineElevationSpecified {
            get {
                return this.refLineElevationSpecifiedField;
            }
            set {
                this.refLineElevationSpecifiedField = value;
            }
        }

        private double refLineElevationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineElevation {
            get {
                return this.refLineElevationField;
            }
            set {
                this.refLineElevationField = value;
            }
        }

        private CoordSysKind refLineAreaUnitField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind RefLineAreaUnit {
            get {
                return this.refLineAreaUnitField;
            }
            set {
                this.refLineAreaUnitField = value;
            }
        }

        private string riRefLineMainClassField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RiRefLineMainClass {
            get {
                return this.riRefLineMainClassField;
            }
            set {
                this.riRefLineMainClassField = value;
            }
        }
    }
}
