using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = true)]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	public partial class TPSImage
	{
		private Data.LandXml.V12.DocFileRef docFileRefField;

		private TPSImageExteriorOrientation exteriorOrientationField;

		private string uniqueIDField;

		private string interiorOrientField;

		private string cameraCalibField;

		private string chipWindowField;

		private double horizAngleField;

		private bool horizAngleFieldSpecified;

		private double zenithAngleField;

		private bool zenithAngleFieldSpecified;

		private double inclinationLengthField;

		private double inclinationCrossField;

		private string widthField;

		private string heightField;

		private ImageDimensionType dimensionField;

		private string whiteBalanceField;

		private string exposureTimeField;

		private string apertureSizeField;

		[XmlElement("DocFileRef", Order = 0, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
		public Data.LandXml.V12.DocFileRef DocFileRef
		{
			get
			{
				return this.docFileRefField;
			}
			set
			{
				this.docFileRefField = value;
			}
		}

		[XmlElement(Order = 1)]
		public TPSImageExteriorOrientation ExteriorOrientation
		{
			get
			{
				return this.exteriorOrientationField;
			}
			set
			{
				this.exteriorOrientationField = value;
			}
		}

		[XmlAttribute]
		public string uniqueID
		{
			get
			{
				return this.uniqueIDField;
			}
			set
			{
				this.uniqueIDField = value;
			}
		}

		[XmlAttribute]
		public string InteriorOrient
		{
			get
			{
				return this.interiorOrientField;
			}
			set
			{
				this.interiorOrientField = value;
			}
		}

		[XmlAttribute]
		public string CameraCalib
		{
			get
			{
				return this.cameraCalibField;
			}
			set
			{
				this.cameraCalibField = value;
			}
		}

		[XmlAttribute]
		public string ChipWindow
		{
			get
			{
				return this.chipWindowField;
			}
			set
			{
				this.chipWindowField = value;
			}
		}

		[XmlAttribute]
		public double horizAngle
		{
			get
			{
				return this.horizAngleField;
			}
			set
			{
				this.horizAngleField = value;
			}
		}

		[XmlIgnore]
		public bool horizAngleSpecified
		{
			get
			{
				return this.horizAngleFieldSpecified;
			}
			set
			{
				this.horizAngleFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double zenithAngle
		{
			get
			{
				return this.zenithAngleField;
			}
			set
			{
				this.zenithAngleField = value;
			}
		}

		[XmlIgnore]
		public bool zenithAngleSpecified
		{
			get
			{
				return this.zenithAngleFieldSpecified;
			}
			set
			{
				this.zenithAngleFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double InclinationLength
		{
			get
			{
				return this.inclinationLengthField;
			}
			set
			{
				this.inclinationLengthField = value;
			}
		}

		[XmlAttribute]
		public double InclinationCross
		{
			get
			{
				return this.inclinationCrossField;
			}
			set
			{
				this.inclinationCrossField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string Width
		{
			get
			{
				return this.widthField;
			}
			set
			{
				this.widthField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string Height
		{
			get
			{
				return this.heightField;
			}
			set
			{
				this.heightField = value;
			}
		}

		[XmlAttribute]
		public ImageDimensionType Dimension
		{
			get
			{
				return this.dimensionField;
			}
			set
			{
				this.dimensionField = value;
			}
		}

		[XmlAttribute]
		public string WhiteBalance
		{
			get
			{
				return this.whiteBalanceField;
			}
			set
			{
				this.whiteBalanceField = value;
			}
		}

		[XmlAttribute]
		public string ExposureTime
		{
			get
			{
				return this.exposureTimeField;
			}
			set
			{
				this.exposureTimeField = value;
			}
		}

		[XmlAttribute]
		public string ApertureSize
		{
			get
			{
				return this.apertureSizeField;
			}
			set
			{
				this.apertureSizeField = value;
			}
		}
	}

	[Serializable]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
	public partial class TPSImageExteriorOrientation
	{
		private double projectionCenterXField;

		private double projectionCenterYField;

		private double projectionCenterZField;

		private double phiField;

		private double thetaField;

		private double kappaField;

		[XmlAttribute]
		public double ProjectionCenterX
		{
			get
			{
				return this.projectionCenterXField;
			}
			set
			{
				this.projectionCenterXField = value;
			}
		}

		[XmlAttribute]
		public double ProjectionCenterY
		{
			get
			{
				return this.projectionCenterYField;
			}
			set
			{
				this.projectionCenterYField = value;
			}
		}

		[XmlAttribute]
		public double ProjectionCenterZ
		{
			get
			{
				return this.projectionCenterZField;
			}
			set
			{
				this.projectionCenterZField = value;
			}
		}

		[XmlAttribute]
		public double Phi
		{
			get
			{
				return this.phiField;
			}
			set
			{
				this.phiField = value;
			}
		}

		[XmlAttribute]
		public double Theta
		{
			get
			{
				return this.thetaField;
			}
			set
			{
				this.thetaField = value;
			}
		}

		[XmlAttribute]
		public double Kappa
		{
			get
			{
				return this.kappaField;
			}
			set
			{
				this.kappaField = value;
			}
		}
	}
}
