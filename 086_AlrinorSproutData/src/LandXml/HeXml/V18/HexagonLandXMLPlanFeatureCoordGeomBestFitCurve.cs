using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.6.1590.0")]
	public class HexagonLandXMLPlanFeatureCoordGeomBestFitCurve
	{
		private object itemField;

		private ItemChoiceType1 itemElementNameField;

		private string oIDField;

		[XmlElement("Chain", typeof(Chain), Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
		[XmlElement("PntList3D", typeof(string), Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
		[XmlElement("PntList2D", typeof(string), Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
		[XmlChoiceIdentifier("ItemElementName")]
		public object Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
			}
		}

		[XmlElement(Order = 1)]
		[XmlIgnore]
		public ItemChoiceType1 ItemElementName
		{
			get
			{
				return itemElementNameField;
			}
			set
			{
				itemElementNameField = value;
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
