using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	[DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
	[XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[SerializableAttribute]
	public class HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
	{
		private double falseEField;
		private double falseNField;
		private double lambda0Field;
		private double phi0Field;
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

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string scaleFactor { get; set; }
	}
}
