using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10
{
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	public class AlrinorXmlJobApplicationLineMeasurement
	{
		private string pointIdField;

		private Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.boolType activeField;

		private Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.measurementType typeField;

		private bool typeFieldSpecified;

		private double staffReadingField;

		private bool staffReadingFieldSpecified;

		private double distanceField;

		private bool distanceFieldSpecified;

		private Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.measurementSourceType sourceField;

		private double sDevField;

		private bool sDevFieldSpecified;

		private double sDevMeanField;

		private bool sDevMeanFieldSpecified;

		private double spreadField;

		private bool spreadFieldSpecified;

		private uint nField;

		private bool nFieldSpecified;

		private double dHgtField;

		private bool dHgtFieldSpecified;

		private double dHgtSeqField;

		private bool dHgtSeqFieldSpecified;

		private double heightField;

		private bool heightFieldSpecified;

		private DateTime dateField;

		private bool dateFieldSpecified;

		private DateTime timeField;

		private bool timeFieldSpecified;

		private string pointCodeField;

		public AlrinorXmlJobApplicationLineMeasurement()
		{
			this.activeField = Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.boolType.Yes;
			this.sourceField = Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.measurementSourceType.Measured;
		}

		[XmlAttribute]
		public string PointId
		{
			get
			{
				return this.pointIdField;
			}
			set
			{
				this.pointIdField = value;
			}
		}

		[DefaultValue(Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.boolType.Yes)]
		[XmlAttribute]
		public Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.boolType Active
		{
			get
			{
				return this.activeField;
			}
			set
			{
				this.activeField = value;
			}
		}

		[XmlAttribute]
		public Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.measurementType Type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}

		[XmlIgnore]
		public bool TypeSpecified
		{
			get
			{
				return this.typeFieldSpecified;
			}
			set
			{
				this.typeFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double StaffReading
		{
			get
			{
				return this.staffReadingField;
			}
			set
			{
				this.staffReadingField = value;
			}
		}

		[XmlIgnore]
		public bool StaffReadingSpecified
		{
			get
			{
				return this.staffReadingFieldSpecified;
			}
			set
			{
				this.staffReadingFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double Distance
		{
			get
			{
				return this.distanceField;
			}
			set
			{
				this.distanceField = value;
			}
		}

		[XmlIgnore]
		public bool DistanceSpecified
		{
			get
			{
				return this.distanceFieldSpecified;
			}
			set
			{
				this.distanceFieldSpecified = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.measurementSourceType.Measured)]
		public Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.measurementSourceType Source
		{
			get
			{
				return this.sourceField;
			}
			set
			{
				this.sourceField = value;
			}
		}

		[XmlAttribute]
		public double SDev
		{
			get
			{
				return this.sDevField;
			}
			set
			{
				this.sDevField = value;
			}
		}

		[XmlIgnore]
		public bool SDevSpecified
		{
			get
			{
				return this.sDevFieldSpecified;
			}
			set
			{
				this.sDevFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double SDevMean
		{
			get
			{
				return this.sDevMeanField;
			}
			set
			{
				this.sDevMeanField = value;
			}
		}

		[XmlIgnore]
		public bool SDevMeanSpecified
		{
			get
			{
				return this.sDevMeanFieldSpecified;
			}
			set
			{
				this.sDevMeanFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double Spread
		{
			get
			{
				return this.spreadField;
			}
			set
			{
				this.spreadField = value;
			}
		}

		[XmlIgnore]
		public bool SpreadSpecified
		{
			get
			{
				return this.spreadFieldSpecified;
			}
			set
			{
				this.spreadFieldSpecified = value;
			}
		}

		[CLSCompliant(false)]
		[XmlAttribute]
		public uint N
		{
			get
			{
				return this.nField;
			}
			set
			{
				this.nField = value;
			}
		}

		[XmlIgnore]
		public bool NSpecified
		{
			get
			{
				return this.nFieldSpecified;
			}
			set
			{
				this.nFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double DHgt
		{
			get
			{
				return this.dHgtField;
			}
			set
			{
				this.dHgtField = value;
			}
		}

		[XmlIgnore]
		public bool DHgtSpecified
		{
			get
			{
				return this.dHgtFieldSpecified;
			}
			set
			{
				this.dHgtFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double DHgtSeq
		{
			get
			{
				return this.dHgtSeqField;
			}
			set
			{
				this.dHgtSeqField = value;
			}
		}

		[XmlIgnore]
		public bool DHgtSeqSpecified
		{
			get
			{
				return this.dHgtSeqFieldSpecified;
			}
			set
			{
				this.dHgtSeqFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double Height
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

		[XmlIgnore]
		public bool HeightSpecified
		{
			get
			{
				return this.heightFieldSpecified;
			}
			set
			{
				this.heightFieldSpecified = value;
			}
		}

		[XmlAttribute(DataType = "date")]
		public DateTime Date
		{
			get
			{
				return this.dateField;
			}
			set
			{
				this.dateField = value;
			}
		}

		[XmlIgnore]
		public bool DateSpecified
		{
			get
			{
				return this.dateFieldSpecified;
			}
			set
			{
				this.dateFieldSpecified = value;
			}
		}

		[XmlAttribute(DataType = "time")]
		public DateTime Time
		{
			get
			{
				return this.timeField;
			}
			set
			{
				this.timeField = value;
			}
		}

		[XmlIgnore]
		public bool TimeSpecified
		{
			get
			{
				return this.timeFieldSpecified;
			}
			set
			{
				this.timeFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string PointCode
		{
			get
			{
				return this.pointCodeField;
			}
			set
			{
				this.pointCodeField = value;
			}
		}
	}
}
