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
	public class AlrinorXmlJobApplicationLinePoint
	{
		private string pointIdField;

		private string backsightIdField;

		private double gradeElevationField;

		private bool gradeElevationFieldSpecified;

		private string commentField;

		private double eastingField;

		private bool eastingFieldSpecified;

		private double northingField;

		private bool northingFieldSpecified;

		private double heightOrthoField;

		private bool heightOrthoFieldSpecified;

		private Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.pointType typeField;

		private DateTime dateField;

		private bool dateFieldSpecified;

		private DateTime timeField;

		private bool timeFieldSpecified;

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

		[XmlAttribute]
		public string BacksightId
		{
			get
			{
				return this.backsightIdField;
			}
			set
			{
				this.backsightIdField = value;
			}
		}

		[XmlAttribute]
		public double GradeElevation
		{
			get
			{
				return this.gradeElevationField;
			}
			set
			{
				this.gradeElevationField = value;
			}
		}

		[XmlIgnore]
		public bool GradeElevationSpecified
		{
			get
			{
				return this.gradeElevationFieldSpecified;
			}
			set
			{
				this.gradeElevationFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string Comment
		{
			get
			{
				return this.commentField;
			}
			set
			{
				this.commentField = value;
			}
		}

		[XmlAttribute]
		public double Easting
		{
			get
			{
				return this.eastingField;
			}
			set
			{
				this.eastingField = value;
			}
		}

		[XmlIgnore]
		public bool EastingSpecified
		{
			get
			{
				return this.eastingFieldSpecified;
			}
			set
			{
				this.eastingFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double Northing
		{
			get
			{
				return this.northingField;
			}
			set
			{
				this.northingField = value;
			}
		}

		[XmlIgnore]
		public bool NorthingSpecified
		{
			get
			{
				return this.northingFieldSpecified;
			}
			set
			{
				this.northingFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double HeightOrtho
		{
			get
			{
				return this.heightOrthoField;
			}
			set
			{
				this.heightOrthoField = value;
			}
		}

		[XmlIgnore]
		public bool HeightOrthoSpecified
		{
			get
			{
				return this.heightOrthoFieldSpecified;
			}
			set
			{
				this.heightOrthoFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.pointType Type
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
	}
}
