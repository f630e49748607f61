using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	/// <remarks/>
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
	[XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	public partial class HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
	{
		private double falseEField;

		private double falseNField;

		private double lambda0Field;

		private double phi0Field;

		private double angleField;

		private AngleChoiceType angleChoiceField;

		private double scale0Field;

		private bool rectifyField;

		/// <remarks/>
		[XmlAttribute]
		public double falseE
		{
			get
			{
				return this.falseEField;
			}
			set
			{
				this.falseEField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double falseN
		{
			get
			{
				return this.falseNField;
			}
			set
			{
				this.falseNField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double lambda0
		{
			get
			{
				return this.lambda0Field;
			}
			set
			{
				this.lambda0Field = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double phi0
		{
			get
			{
				return this.phi0Field;
			}
			set
			{
				this.phi0Field = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double angle
		{
			get
			{
				return this.angleField;
			}
			set
			{
				this.angleField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public AngleChoiceType angleChoice
		{
			get
			{
				return this.angleChoiceField;
			}
			set
			{
				this.angleChoiceField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double scale0
		{
			get
			{
				return this.scale0Field;
			}
			set
			{
				this.scale0Field = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public bool rectify
		{
			get
			{
				return this.rectifyField;
			}
			set
			{
				this.rectifyField = value;
			}
		}
	}
}
