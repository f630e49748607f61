using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.6.1590.0")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
	public class HexagonLandXMLPlanFeatureCoordGeomCurve
	{
		private PointType[] itemsField;

		private ItemsChoiceType1[] itemsElementNameField;

		private string oIDField;

		[XmlElement("End", typeof(PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
		[XmlElement("Mid", typeof(PointType), Order = 0)]
		[XmlChoiceIdentifier("ItemsElementName")]
		[XmlElement("Start", typeof(PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
		public PointType[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
			}
		}

		[XmlIgnore]
		[XmlElement("ItemsElementName", Order = 1)]
		public ItemsChoiceType1[] ItemsElementName
		{
			get
			{
				return itemsElementNameField;
			}
			set
			{
				itemsElementNameField = value;
			}
		}

		[XmlAttribute]
		public string oID
		{
			get
			{
				return oIDField;
			}
			set
			{
				oIDField = value;
			}
		}
	}
}
