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
	public partial class ScanArea
	{
		private ScanAreaScanDefPoints[] scanDefPointsField;

		private double angleResolutionHzField;

		private double angleResolutionVField;

		private ScanDirectionType scanDirectionField;

		private ScanModeType scanModeField;

		private ScanRateType scanRateField;

		private double scanVelocityField;

		private bool scanVelocityFieldSpecified;

		private double minDistanceField;

		private bool minDistanceFieldSpecified;

		private double maxDistanceField;

		private bool maxDistanceFieldSpecified;

		private ScanDistFilterType distanceFilterField;

		private bool distanceFilterFieldSpecified;

		[XmlElement("ScanDefPoints", Order = 0)]
		public ScanAreaScanDefPoints[] ScanDefPoints
		{
			get
			{
				return this.scanDefPointsField;
			}
			set
			{
				this.scanDefPointsField = value;
			}
		}

		[XmlAttribute]
		public double AngleResolutionHz
		{
			get
			{
				return this.angleResolutionHzField;
			}
			set
			{
				this.angleResolutionHzField = value;
			}
		}

		[XmlAttribute]
		public double AngleResolutionV
		{
			get
			{
				return this.angleResolutionVField;
			}
			set
			{
				this.angleResolutionVField = value;
			}
		}

		[XmlAttribute]
		public ScanDirectionType ScanDirection
		{
			get
			{
				return this.scanDirectionField;
			}
			set
			{
				this.scanDirectionField = value;
			}
		}

		[XmlAttribute]
		public ScanModeType ScanMode
		{
			get
			{
				return this.scanModeField;
			}
			set
			{
				this.scanModeField = value;
			}
		}

		[XmlAttribute]
		public ScanRateType ScanRate
		{
			get
			{
				return this.scanRateField;
			}
			set
			{
				this.scanRateField = value;
			}
		}

		[XmlAttribute]
		public double ScanVelocity
		{
			get
			{
				return this.scanVelocityField;
			}
			set
			{
				this.scanVelocityField = value;
			}
		}

		[XmlIgnore]
		public bool ScanVelocitySpecified
		{
			get
			{
				return this.scanVelocityFieldSpecified;
			}
			set
			{
				this.scanVelocityFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double MinDistance
		{
			get
			{
				return this.minDistanceField;
			}
			set
			{
				this.minDistanceField = value;
			}
		}

		[XmlIgnore]
		public bool MinDistanceSpecified
		{
			get
			{
				return this.minDistanceFieldSpecified;
			}
			set
			{
				this.minDistanceFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double MaxDistance
		{
			get
			{
				return this.maxDistanceField;
			}
			set
			{
				this.maxDistanceField = value;
			}
		}

		[XmlIgnore]
		public bool MaxDistanceSpecified
		{
			get
			{
				return this.maxDistanceFieldSpecified;
			}
			set
			{
				this.maxDistanceFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public ScanDistFilterType DistanceFilter
		{
			get
			{
				return this.distanceFilterField;
			}
			set
			{
				this.distanceFilterField = value;
			}
		}

		[XmlIgnore]
		public bool DistanceFilterSpecified
		{
			get
			{
				return this.distanceFilterFieldSpecified;
			}
			set
			{
				this.distanceFilterFieldSpecified = value;
			}
		}
	}
}
