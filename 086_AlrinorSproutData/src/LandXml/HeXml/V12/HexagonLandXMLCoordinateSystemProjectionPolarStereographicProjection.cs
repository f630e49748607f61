using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
	[System.Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
	[System.ComponentModel.DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.450")]
	public partial class HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection
	{
		private double falseEField;

		private double falseNField;

		private double lambda0Field;

		private double phi0Field;

		private double scale0Field;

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
	}
}
