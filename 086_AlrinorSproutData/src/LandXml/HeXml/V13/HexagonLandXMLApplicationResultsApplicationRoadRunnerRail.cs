using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
	public class HexagonLandXMLApplicationResultsApplicationRoadRunnerRail : RoadRunnerCommon
	{
		private string rRRailJobNameField;

		private string railCurrentCantField;

		private string railCurrentHeightDiffCantField;

		private string railCurrentOffsetCantField;

		private string railDesignCantMeasuredChainageField;

		private string railHeightDiffSelectedRailField;

		private string railHeightDiffLeftRailField;

		private string railHeightDiffLowerRailField;

		private string railHeightDiffRightRailField;

		private string railHeightLowerRailField;

		private string railMeasuredCantField;

		private string railNominalGaugeField;

		private string railOffsetLeftRailField;

		private string railOffsetRightRailField;

		private string railOffsetSelectedRailField;

		private double? railPendularAngleCurrentField;

		private double? railPendularAngleDefinedField;

		private string railPendularLengthDefinedField;

		private string railTaskField;

		private string railReflectorHtTypeField;

		private string railSelectedRailField;

		private string railDefSuperElvBaseField;

		private string railActCantDesignField;

		private string railDefPendHosField;

		private string railActPendHoseField;

		private string railActCantDiffField;

		private string railRefFixPointField;

		private string railTrackTypeField;

		private string railTrackDefField;

		private string railLeftIDField;

		private string railRightIDField;

		private string railChainageCentreLineIDField;

		private string railChainageCalculationMethodField;

		[XmlAttribute]
		public string RRRailJobName
		{
			get
			{
				return rRRailJobNameField;
			}
			set
			{
				rRRailJobNameField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailCurrentCant
		{
			get
			{
				return railCurrentCantField;
			}
			set
			{
				railCurrentCantField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailCurrentHeightDiffCant
		{
			get
			{
				return railCurrentHeightDiffCantField;
			}
			set
			{
				railCurrentHeightDiffCantField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailCurrentOffsetCant
		{
			get
			{
				return railCurrentOffsetCantField;
			}
			set
			{
				railCurrentOffsetCantField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailDesignCantMeasuredChainage
		{
			get
			{
				return railDesignCantMeasuredChainageField;
			}
			set
			{
				railDesignCantMeasuredChainageField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailHeightDiffSelectedRail
		{
			get
			{
				return railHeightDiffSelectedRailField;
			}
			set
			{
				railHeightDiffSelectedRailField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailHeightDiffLeftRail
		{
			get
			{
				return railHeightDiffLeftRailField;
			}
			set
			{
				railHeightDiffLeftRailField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailHeightDiffLowerRail
		{
			get
			{
				return railHeightDiffLowerRailField;
			}
			set
			{
				railHeightDiffLowerRailField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailHeightDiffRightRail
		{
			get
			{
				return railHeightDiffRightRailField;
			}
			set
			{
				railHeightDiffRightRailField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailHeightLowerRail
		{
			get
			{
				return railHeightLowerRailField;
			}
			set
			{
				railHeightLowerRailField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailMeasuredCant
		{
			get
			{
				return railMeasuredCantField;
			}
			set
			{
				railMeasuredCantField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailNominalGauge
		{
			get
			{
				return railNominalGaugeField;
			}
			set
			{
				railNominalGaugeField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailOffsetLeftRail
		{
			get
			{
				return railOffsetLeftRailField;
			}
			set
			{
				railOffsetLeftRailField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailOffsetRightRail
		{
			get
			{
				return railOffsetRightRailField;
			}
			set
			{
				railOffsetRightRailField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailOffsetSelectedRail
		{
			get
			{
				return railOffsetSelectedRailField;
			}
			set
			{
				railOffsetSelectedRailField = value;
			}
		}

		[XmlAttribute]
		public double RailPendularAngleCurrent
		{
			get
			{
				return railPendularAngleCurrentField.GetValueOrDefault();
			}
			set
			{
				railPendularAngleCurrentField = value;
			}
		}

		[XmlIgnore]
		public bool RailPendularAngleCurrentSpecified
		{
			get
			{
				return railPendularAngleCurrentField.HasValue;
			}
			set
			{
				if (!value)
				{
					railPendularAngleCurrentField = null;
				}
			}
		}

		[XmlAttribute]
		public double RailPendularAngleDefined
		{
			get
			{
				return railPendularAngleDefinedField.GetValueOrDefault();
			}
			set
			{
				railPendularAngleDefinedField = value;
			}
		}

		[XmlIgnore]
		public bool RailPendularAngleDefinedSpecified
		{
			get
			{
				return railPendularAngleDefinedField.HasValue;
			}
			set
			{
				if (!value)
				{
					railPendularAngleDefinedField = null;
				}
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailPendularLengthDefined
		{
			get
			{
				return railPendularLengthDefinedField;
			}
			set
			{
				railPendularLengthDefinedField = value;
			}
		}

		[XmlAttribute]
		public string RailTask
		{
			get
			{
				return railTaskField;
			}
			set
			{
				railTaskField = value;
			}
		}

		[XmlAttribute]
		public string RailReflectorHtType
		{
			get
			{
				return railReflectorHtTypeField;
			}
			set
			{
				railReflectorHtTypeField = value;
			}
		}

		[XmlAttribute]
		public string RailSelectedRail
		{
			get
			{
				return railSelectedRailField;
			}
			set
			{
				railSelectedRailField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailDefSuperElvBase
		{
			get
			{
				return railDefSuperElvBaseField;
			}
			set
			{
				railDefSuperElvBaseField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailActCantDesign
		{
			get
			{
				return railActCantDesignField;
			}
			set
			{
				railActCantDesignField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailDefPendHos
		{
			get
			{
				return railDefPendHosField;
			}
			set
			{
				railDefPendHosField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailActPendHose
		{
			get
			{
				return railActPendHoseField;
			}
			set
			{
				railActPendHoseField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string RailActCantDiff
		{
			get
			{
				return railActCantDiffField;
			}
			set
			{
				railActCantDiffField = value;
			}
		}

		[XmlAttribute]
		public string RailRefFixPoint
		{
			get
			{
				return railRefFixPointField;
			}
			set
			{
				railRefFixPointField = value;
			}
		}

		[XmlAttribute]
		public string RailTrackType
		{
			get
			{
				return railTrackTypeField;
			}
			set
			{
				railTrackTypeField = value;
			}
		}

		[XmlAttribute]
		public string RailTrackDef
		{
			get
			{
				return railTrackDefField;
			}
			set
			{
				railTrackDefField = value;
			}
		}

		[XmlAttribute]
		public string RailLeftID
		{
			get
			{
				return railLeftIDField;
			}
			set
			{
				railLeftIDField = value;
			}
		}

		[XmlAttribute]
		public string RailRightID
		{
			get
			{
				return railRightIDField;
			}
			set
			{
				railRightIDField = value;
			}
		}

		[XmlAttribute]
		public string RailChainageCentreLineID
		{
			get
			{
				return railChainageCentreLineIDField;
			}
			set
			{
				railChainageCentreLineIDField = value;
			}
		}

		[XmlAttribute]
		public string RailChainageCalculationMethod
		{
			get
			{
				return railChainageCalculationMethodField;
			}
			set
			{
				railChainageCalculationMethodField = value;
			}
		}
	}
}
