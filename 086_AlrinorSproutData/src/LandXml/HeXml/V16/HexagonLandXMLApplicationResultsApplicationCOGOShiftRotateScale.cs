using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	/// <remarks />
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	public class HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScale : COGOCommon
	{
		private COGOSourceTargetPointsCommon[] cOGOSourceTargetPointsField;

		private string cOGOShiftRotateScaleNumberCommonPtPairsField;

		private string cOGOShiftRotateScaleNumberPointsSkippedField;

		private string cOGOShiftRotateScaleNumberPointsCreatedField;

		private double cOGOShiftRotateScaleRotationField;

		private bool cOGOShiftRotateScaleRotationFieldSpecified;

		private double cOGOShiftRotateScaleSetScaleField;

		private bool cOGOShiftRotateScaleSetScaleFieldSpecified;

		private double cOGOShiftRotateScaleEastShiftField;

		private bool cOGOShiftRotateScaleEastShiftFieldSpecified;

		private double cOGOShiftRotateScaleNorthShiftField;

		private bool cOGOShiftRotateScaleNorthShiftFieldSpecified;

		private double cOGOShiftRotateScaleHeightShiftField;

		private bool cOGOShiftRotateScaleHeightShiftFieldSpecified;

		/// <remarks />
		[XmlElement("COGOSourceTargetPoints", Order = 0)]
		public COGOSourceTargetPointsCommon[] COGOSourceTargetPoints
		{
			get
			{
				return cOGOSourceTargetPointsField;
			}
			set
			{
				cOGOSourceTargetPointsField = value;
			}
		}

		/// <remarks />
		[XmlAttribute(DataType = "integer")]
		public string COGOShiftRotateScaleNumberCommonPtPairs
		{
			get
			{
				return cOGOShiftRotateScaleNumberCommonPtPairsField;
			}
			set
			{
				cOGOShiftRotateScaleNumberCommonPtPairsField = value;
			}
		}

		/// <remarks />
		[XmlAttribute(DataType = "integer")]
		public string COGOShiftRotateScaleNumberPointsSkipped
		{
			get
			{
				return cOGOShiftRotateScaleNumberPointsSkippedField;
			}
			set
			{
				cOGOShiftRotateScaleNumberPointsSkippedField = value;
			}
		}

		/// <remarks />
		[XmlAttribute(DataType = "integer")]
		public string COGOShiftRotateScaleNumberPointsCreated
		{
			get
			{
				return cOGOShiftRotateScaleNumberPointsCreatedField;
			}
			set
			{
				cOGOShiftRotateScaleNumberPointsCreatedField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double COGOShiftRotateScaleRotation
		{
			get
			{
				return cOGOShiftRotateScaleRotationField;
			}
			set
			{
				cOGOShiftRotateScaleRotationField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool COGOShiftRotateScaleRotationSpecified
		{
			get
			{
				return cOGOShiftRotateScaleRotationFieldSpecified;
			}
			set
			{
				cOGOShiftRotateScaleRotationFieldSpecified = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double COGOShiftRotateScaleSetScale
		{
			get
			{
				return cOGOShiftRotateScaleSetScaleField;
			}
			set
			{
				cOGOShiftRotateScaleSetScaleField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool COGOShiftRotateScaleSetScaleSpecified
		{
			get
			{
				return cOGOShiftRotateScaleSetScaleFieldSpecified;
			}
			set
			{
				cOGOShiftRotateScaleSetScaleFieldSpecified = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double COGOShiftRotateScaleEastShift
		{
			get
			{
				return cOGOShiftRotateScaleEastShiftField;
			}
			set
			{
				cOGOShiftRotateScaleEastShiftField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool COGOShiftRotateScaleEastShiftSpecified
		{
			get
			{
				return cOGOShiftRotateScaleEastShiftFieldSpecified;
			}
			set
			{
				cOGOShiftRotateScaleEastShiftFieldSpecified = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double COGOShiftRotateScaleNorthShift
		{
			get
			{
				return cOGOShiftRotateScaleNorthShiftField;
			}
			set
			{
				cOGOShiftRotateScaleNorthShiftField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool COGOShiftRotateScaleNorthShiftSpecified
		{
			get
			{
				return cOGOShiftRotateScaleNorthShiftFieldSpecified;
			}
			set
			{
				cOGOShiftRotateScaleNorthShiftFieldSpecified = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double COGOShiftRotateScaleHeightShift
		{
			get
			{
				return cOGOShiftRotateScaleHeightShiftField;
			}
			set
			{
				cOGOShiftRotateScaleHeightShiftField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool COGOShiftRotateScaleHeightShiftSpecified
		{
			get
			{
				return cOGOShiftRotateScaleHeightShiftFieldSpecified;
			}
			set
			{
				cOGOShiftRotateScaleHeightShiftFieldSpecified = value;
			}
		}
	}
}
