using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.6.1590.0")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
	public class HexagonLandXMLPlanFeatureLineCode
	{
		private AttributeType[] attributeField;

		private string codeField;

		private string codeDescField;

		private string colorField;

		private LineStyleType styleField;

		private string codeGroupField;

		[XmlElement("Attribute", Order = 0)]
		public AttributeType[] Attribute
		{
			get
			{
				return attributeField;
			}
			set
			{
				attributeField = value;
			}
		}

		[XmlAttribute]
		public string code
		{
			get
			{
				return codeField;
			}
			set
			{
				codeField = value;
			}
		}

		[XmlAttribute]
		public string codeDesc
		{
			get
			{
				return codeDescField;
			}
			set
			{
				codeDescField = value;
			}
		}

		[XmlAttribute]
		public string color
		{
			get
			{
				return colorField;
			}
			set
			{
				colorField = value;
			}
		}

		[DefaultValue(LineStyleType.Solid)]
		[XmlAttribute]
		public LineStyleType style
		{
			get
			{
				return styleField;
			}
			set
			{
				styleField = value;
			}
		}

		[XmlAttribute]
		public string codeGroup
		{
			get
			{
				return codeGroupField;
			}
			set
			{
				codeGroupField = value;
			}
		}

		public HexagonLandXMLPlanFeatureLineCode()
		{
			styleField = LineStyleType.Solid;
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public LineStyleType type { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string description { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("Items", Order=1)]
		public AttributeType[] Items { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string codeFolder { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string codeColor { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string codeLinetype { get; set; }
	}
}
