using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	[Serializable]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = true)]
	public class RefLineCommon : ApplicationType
	{
		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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

		[XmlAttribute]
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

		[XmlIgnore]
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
		public string RefLineStartPointId { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineStartPointHeightSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineStartPointHeight { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string RefLineEndPointId { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineEndPointHeightSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineEndPointHeight { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasHDSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasHD { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasSDSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasSD { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineCoordinateSystemSpecified { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineGeodeticDatumSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public GeodeticDatumKind RefLineGeodeticDatum { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineNorthingStart { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineNorthingStartSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineEastingStart { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineEastingStartSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool RefLineArc2ndPointIsCenter { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineArc2ndPointHeightSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineArc2ndPointHeight { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool RefLineCoordinateGridCoordinateSystem { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public HeightKindType RefLineCoordinateGridProjection { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineDatumProjectedZoneNameSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineEndPointOrthoHeight { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineEndPointOrthoHeightSpecified { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineSlopeSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Distance { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ChainageSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Chainage { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasHorDistFromRefPointSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasHorDistFromRefPoint { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasHorDistEndPointSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasHorDistEndPoint { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasHorOffsetHingeSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasHorOffsetHinge { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasVertOffsetHingeSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasVertOffsetHinge { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasRelHeightSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string RefLineName { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CoordSysKind RefLineCoordinateGeodeticDatum { get; set; }

		[System.Xml.Serialization.XmlElementAttribute()]
		public double? Altitude { get; set; }

		[System.Xml.Serialization.XmlElementAttribute()]
		public double? DistH1 { get; set; }

		[System.Xml.Serialization.XmlElementAttribute()]
		public double? RefLineSlope { get; set; }
	}
}
