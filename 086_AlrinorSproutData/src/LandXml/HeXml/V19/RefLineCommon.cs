namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
    public partial class RefLineCommon : ApplicationType
    {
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind RefLineCoordSysKind
        {
            get
            {
                return this.refLineCoordSysKindField;
            }
            set
            {
                this.refLineCoordSysKindField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineCoordSysKindSpecified
        {
            get
            {
                return this.refLineCoordSysKindFieldSpecified;
            }
            set
            {
                this.refLineCoordSysKindFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind RefLineDatumKind
        {
            get
            {
                return this.refLineDatumKindField;
            }
            set
            {
                this.refLineDatumKindField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDatumKindSpecified
        {
            get
            {
                return this.refLineDatumKindFieldSpecified;
            }
            set
            {
                this.refLineDatumKindFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType RefLineHeightKind
        {
            get
            {
                return this.refLineHeightKindField;
            }
            set
            {
                this.refLineHeightKindField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeightKindSpecified
        {
            get
            {
                return this.refLineHeightKindFieldSpecified;
            }
            set
            {
                this.refLineHeightKindFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLine_ID
        {
            get
            {
                return this.refLine_IDField;
            }
            set
            {
                this.refLine_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineAzimuth
        {
            get
            {
                return this.refLineAzimuthField;
            }
            set
            {
                this.refLineAzimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineAzimuthSpecified
        {
            get
            {
                return this.refLineAzimuthFieldSpecified;
            }
            set
            {
                this.refLineAzimuthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineGrade
        {
            get
            {
                return this.refLineGradeField;
            }
            set
            {
                this.refLineGradeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineGradeSpecified
        {
            get
            {
                return this.refLineGradeFieldSpecified;
            }
            set
            {
                this.refLineGradeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineStartPointID
        {
            get
            {
                return this.refLineStartPointIDField;
            }
            set
            {
                this.refLineStartPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointEast
        {
            get
            {
                return this.refLineStartPointEastField;
            }
            set
            {
                this.refLineStartPointEastField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointEastSpecified
        {
            get
            {
                return this.refLineStartPointEastFieldSpecified;
            }
            set
            {
                this.refLineStartPointEastFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointNorth
        {
            get
            {
                return this.refLineStartPointNorthField;
            }
            set
            {
                this.refLineStartPointNorthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointNorthSpecified
        {
            get
            {
                return this.refLineStartPointNorthFieldSpecified;
            }
            set
            {
                this.refLineStartPointNorthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointOrthoHeight
        {
            get
            {
                return this.refLineStartPointOrthoHeightField;
            }
            set
            {
                this.refLineStartPointOrthoHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointOrthoHeightSpecified
        {
            get
            {
                return this.refLineStartPointOrthoHeightFieldSpecified;
            }
            set
            {
                this.refLineStartPointOrthoHeightFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineEndPointID
        {
            get
            {
                return this.refLineEndPointIDField;
            }
            set
            {
                this.refLineEndPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointEast
        {
            get
            {
                return this.refLineEndPointEastField;
            }
            set
            {
                this.refLineEndPointEastField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointEastSpecified
        {
            get
            {
                return this.refLineEndPointEastFieldSpecified;
            }
            set
            {
                this.refLineEndPointEastFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointNorth
        {
            get
            {
                return this.refLineEndPointNorthField;
            }
            set
            {
                this.refLineEndPointNorthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointNorthSpecified
        {
            get
            {
                return this.refLineEndPointNorthFieldSpecified;
            }
            set
            {
                this.refLineEndPointNorthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointOrthoHt
        {
            get
            {
                return this.refLineEndPointOrthoHtField;
            }
            set
            {
                this.refLineEndPointOrthoHtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointOrthoHtSpecified
        {
            get
            {
                return this.refLineEndPointOrthoHtFieldSpecified;
            }
            set
            {
                this.refLineEndPointOrthoHtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineLength
        {
            get
            {
                return this.refLineLengthField;
            }
            set
            {
                this.refLineLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineLengthSpecified
        {
            get
            {
                return this.refLineLengthFieldSpecified;
            }
            set
            {
                this.refLineLengthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineChainage
        {
            get
            {
                return this.refLineChainageField;
            }
            set
            {
                this.refLineChainageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineChainageSpecified
        {
            get
            {
                return this.refLineChainageFieldSpecified;
            }
            set
            {
                this.refLineChainageFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineControlJobName
        {
            get
            {
                return this.refLineControlJobNameField;
            }
            set
            {
                this.refLineControlJobNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHtOffset
        {
            get
            {
                return this.refLineHtOffsetField;
            }
            set
            {
                this.refLineHtOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHtOffsetSpecified
        {
            get
            {
                return this.refLineHtOffsetFieldSpecified;
            }
            set
            {
                this.refLineHtOffsetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineType
        {
            get
            {
                return this.refLineTypeField;
            }
            set
            {
                this.refLineTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineOffset
        {
            get
            {
                return this.refLineOffsetField;
            }
            set
            {
                this.refLineOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineOffsetSpecified
        {
            get
            {
                return this.refLineOffsetFieldSpecified;
            }
            set
            {
                this.refLineOffsetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineBasePointEast
        {
            get
            {
                return this.refLineBasePointEastField;
            }
            set
            {
                this.refLineBasePointEastField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineBasePointEastSpecified
        {
            get
            {
                return this.refLineBasePointEastFieldSpecified;
            }
            set
            {
                this.refLineBasePointEastFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineBasePointNorth
        {
            get
            {
                return this.refLineBasePointNorthField;
            }
            set
            {
                this.refLineBasePointNorthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineBasePointNorthSpecified
        {
            get
            {
                return this.refLineBasePointNorthFieldSpecified;
            }
            set
            {
                this.refLineBasePointNorthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasHDHinge
        {
            get
            {
                return this.refLineMeasHDHingeField;
            }
            set
            {
                this.refLineMeasHDHingeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasHDHingeSpecified
        {
            get
            {
                return this.refLineMeasHDHingeFieldSpecified;
            }
            set
            {
                this.refLineMeasHDHingeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasSDHinge
        {
            get
            {
                return this.refLineMeasSDHingeField;
            }
            set
            {
                this.refLineMeasSDHingeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasSDHingeSpecified
        {
            get
            {
                return this.refLineMeasSDHingeFieldSpecified;
            }
            set
            {
                this.refLineMeasSDHingeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDesignChainage
        {
            get
            {
                return this.refLineMeasStkDesignChainageField;
            }
            set
            {
                this.refLineMeasStkDesignChainageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkDesignChainageSpecified
        {
            get
            {
                return this.refLineMeasStkDesignChainageFieldSpecified;
            }
            set
            {
                this.refLineMeasStkDesignChainageFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkChainage
        {
            get
            {
                return this.refLineMeasStkChainageField;
            }
            set
            {
                this.refLineMeasStkChainageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkChainageSpecified
        {
            get
            {
                return this.refLineMeasStkChainageFieldSpecified;
            }
            set
            {
                this.refLineMeasStkChainageFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkOffset
        {
            get
            {
                return this.refLineMeasStkOffsetField;
            }
            set
            {
                this.refLineMeasStkOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkOffsetSpecified
        {
            get
            {
                return this.refLineMeasStkOffsetFieldSpecified;
            }
            set
            {
                this.refLineMeasStkOffsetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkHtOffset
        {
            get
            {
                return this.refLineMeasStkHtOffsetField;
            }
            set
            {
                this.refLineMeasStkHtOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkHtOffsetSpecified
        {
            get
            {
                return this.refLineMeasStkHtOffsetFieldSpecified;
            }
            set
            {
                this.refLineMeasStkHtOffsetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDistStart
        {
            get
            {
                return this.refLineMeasStkDistStartField;
            }
            set
            {
                this.refLineMeasStkDistStartField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkDistStartSpecified
        {
            get
            {
                return this.refLineMeasStkDistStartFieldSpecified;
            }
            set
            {
                this.refLineMeasStkDistStartFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkDistEnd
        {
            get
            {
                return this.refLineMeasStkDistEndField;
            }
            set
            {
                this.refLineMeasStkDistEndField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkDistEndSpecified
        {
            get
            {
                return this.refLineMeasStkDistEndFieldSpecified;
            }
            set
            {
                this.refLineMeasStkDistEndFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignSlopeRatio
        {
            get
            {
                return this.refLineDesignSlopeRatioField;
            }
            set
            {
                this.refLineDesignSlopeRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignSlopeRatioSpecified
        {
            get
            {
                return this.refLineDesignSlopeRatioFieldSpecified;
            }
            set
            {
                this.refLineDesignSlopeRatioFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeHor
        {
            get
            {
                return this.refLineDesignHingeHorField;
            }
            set
            {
                this.refLineDesignHingeHorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHingeHorSpecified
        {
            get
            {
                return this.refLineDesignHingeHorFieldSpecified;
            }
            set
            {
                this.refLineDesignHingeHorFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeVert
        {
            get
            {
                return this.refLineDesignHingeVertField;
            }
            set
            {
                this.refLineDesignHingeVertField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHingeVertSpecified
        {
            get
            {
                return this.refLineDesignHingeVertFieldSpecified;
            }
            set
            {
                this.refLineDesignHingeVertFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcRadius
        {
            get
            {
                return this.refLineArcRadiusField;
            }
            set
            {
                this.refLineArcRadiusField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcRadiusSpecified
        {
            get
            {
                return this.refLineArcRadiusFieldSpecified;
            }
            set
            {
                this.refLineArcRadiusFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcLength
        {
            get
            {
                return this.refLineArcLengthField;
            }
            set
            {
                this.refLineArcLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcLengthSpecified
        {
            get
            {
                return this.refLineArcLengthFieldSpecified;
            }
            set
            {
                this.refLineArcLengthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcStartPointID
        {
            get
            {
                return this.refLineArcStartPointIDField;
            }
            set
            {
                this.refLineArcStartPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointEasting
        {
            get
            {
                return this.refLineArcStartPointEastingField;
            }
            set
            {
                this.refLineArcStartPointEastingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointEastingSpecified
        {
            get
            {
                return this.refLineArcStartPointEastingFieldSpecified;
            }
            set
            {
                this.refLineArcStartPointEastingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointNorthing
        {
            get
            {
                return this.refLineArcStartPointNorthingField;
            }
            set
            {
                this.refLineArcStartPointNorthingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointNorthingSpecified
        {
            get
            {
                return this.refLineArcStartPointNorthingFieldSpecified;
            }
            set
            {
                this.refLineArcStartPointNorthingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointOrthoHt
        {
            get
            {
                return this.refLineArcStartPointOrthoHtField;
            }
            set
            {
                this.refLineArcStartPointOrthoHtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointOrthoHtSpecified
        {
            get
            {
                return this.refLineArcStartPointOrthoHtFieldSpecified;
            }
            set
            {
                this.refLineArcStartPointOrthoHtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArc2ndPointID
        {
            get
            {
                return this.refLineArc2ndPointIDField;
            }
            set
            {
                this.refLineArc2ndPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointEasting
        {
            get
            {
                return this.refLineArc2ndPointEastingField;
            }
            set
            {
                this.refLineArc2ndPointEastingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointEastingSpecified
        {
            get
            {
                return this.refLineArc2ndPointEastingFieldSpecified;
            }
            set
            {
                this.refLineArc2ndPointEastingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointNorthing
        {
            get
            {
                return this.refLineArc2ndPointNorthingField;
            }
            set
            {
                this.refLineArc2ndPointNorthingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointNorthingSpecified
        {
            get
            {
                return this.refLineArc2ndPointNorthingFieldSpecified;
            }
            set
            {
                this.refLineArc2ndPointNorthingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArc2ndPointOrthoHt
        {
            get
            {
                return this.refLineArc2ndPointOrthoHtField;
            }
            set
            {
                this.refLineArc2ndPointOrthoHtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointOrthoHtSpecified
        {
            get
            {
                return this.refLineArc2ndPointOrthoHtFieldSpecified;
            }
            set
            {
                this.refLineArc2ndPointOrthoHtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcEndPointID
        {
            get
            {
                return this.refLineArcEndPointIDField;
            }
            set
            {
                this.refLineArcEndPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointEasting
        {
            get
            {
                return this.refLineArcEndPointEastingField;
            }
            set
            {
                this.refLineArcEndPointEastingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndPointEastingSpecified
        {
            get
            {
                return this.refLineArcEndPointEastingFieldSpecified;
            }
            set
            {
                this.refLineArcEndPointEastingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointNorthing
        {
            get
            {
                return this.refLineArcEndPointNorthingField;
            }
            set
            {
                this.refLineArcEndPointNorthingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndPointNorthingSpecified
        {
            get
            {
                return this.refLineArcEndPointNorthingFieldSpecified;
            }
            set
            {
                this.refLineArcEndPointNorthingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndPointOrthoHt
        {
            get
            {
                return this.refLineArcEndPointOrthoHtField;
            }
            set
            {
                this.refLineArcEndPointOrthoHtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndPointOrthoHtSpecified
        {
            get
            {
                return this.refLineArcEndPointOrthoHtFieldSpecified;
            }
            set
            {
                this.refLineArcEndPointOrthoHtFieldSpecified = value;
            }
        }
    }
}
