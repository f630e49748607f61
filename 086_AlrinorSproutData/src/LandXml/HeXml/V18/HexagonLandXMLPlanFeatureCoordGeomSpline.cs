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
	public class HexagonLandXMLPlanFeatureCoordGeomSpline
	{
		private Chain chainField;

		private string oIDField;

		private string methodField;

		[XmlElement(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
		public Chain Chain
		{
			get
			{
				return chainField;
			}
			set
			{
				chainField = value;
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

		[XmlAttribute]
		public string method
		{
			get
			{
				return methodField;
			}
			set
			{
				methodField = value;
			}
		}
		[System.Xml.Serialization.XmlElementAttribute("Items")]
		public Alrinor.Sprout.Data.LandXml.V12.Chain Items { get; set; }
	}
}
