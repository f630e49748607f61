using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	[GeneratedCode("System.Xml", "4.6.1590.0")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
	[DesignerCategory("code")]
	public partial class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair : TransformationCommonPointPairType
	{
		private double systemAXField;
		private double systemAYField;
		private double systemAZField;
		private double systemBEastingField;
		private double systemBNorthingField;
		private double systemBHeightField;
		private double residualEastingField;
		private double residualNorthingField;
		private double residualHeightField;
		[XmlAttribute]
		public double systemAX
		{
			get
			{
				return systemAXField;
			}
			set
			{
				systemAXField = value;
			}
		}
		[XmlAttribute]
		public double systemAY
		{
			get
			{
				return systemAYField;
			}
			set
			{
				systemAYField = value;
			}
		}
		[XmlAttribute]
		public double systemAZ
		{
			get
			{
				return systemAZField;
			}
			set
			{
				systemAZField = value;
			}
		}
		[XmlAttribute]
		public double systemBEasting
		{
			get
			{
				return systemBEastingField;
			}
			set
			{
				systemBEastingField = value;
			}
		}
		[XmlAttribute]
		public double systemBNorthing
		{
			get
			{
				return systemBNorthingField;
			}
			set
			{
				systemBNorthingField = value;
			}
		}
		[XmlAttribute]
		public double systemBHeight
		{
			get
			{
				return systemBHeightField;
			}
			set
			{
				systemBHeightField = value;
			}
		}
		[XmlAttribute]
		public double residualEasting
		{
			get
			{
				return residualEastingField;
			}
			set
			{
				residualEastingField = value;
			}
		}
		[XmlAttribute]
		public double residualNorthing
		{
			get
			{
				return residualNorthingField;
			}
			set
			{
				residualNorthingField = value;
			}
		}
		[XmlAttribute]
		public double residualHeight
		{
			get
			{
				return residualHeightField;
			}
			set
			{
				residualHeightField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double systemANorthing { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double systemAEasting { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double systemAHeight { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string exclude { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double systemBZ { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double X { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Y { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Z { get; set; }
	}
}
