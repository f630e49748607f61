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
	public class HexagonLandXMLPlanFeature
	{
		private HexagonLandXMLPlanFeatureLineCode lineCodeField;

		private DocFileRef[] onboardImagesField;

		private HexagonLandXMLPlanFeatureCoordGeom coordGeomField;

		private string nameField;

		private string lineColorField;

		private bool lineColorFieldSpecified;

		private LineStyleType lineStyleField;

		private bool lineStyleFieldSpecified;

		private string lineWidthField;

		private bool lineWidthFieldSpecified;

		[XmlElement(Order = 0)]
		public HexagonLandXMLPlanFeatureLineCode LineCode
		{
			get
			{
				return lineCodeField;
			}
			set
			{
				lineCodeField = value;
			}
		}

		[XmlArray(Order = 1)]
		[XmlArrayItem("DocFileRef", typeof(DocFileRef), Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
		public DocFileRef[] OnboardImages
		{
			get
			{
				return onboardImagesField;
			}
			set
			{
				onboardImagesField = value;
			}
		}

		[XmlElement(Order = 2)]
		public HexagonLandXMLPlanFeatureCoordGeom CoordGeom
		{
			get
			{
				return coordGeomField;
			}
			set
			{
				coordGeomField = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}

		[XmlAttribute]
		public string lineColor
		{
			get
			{
				return lineColorField;
			}
			set
			{
				lineColorField = value;
			}
		}

		[XmlIgnore]
		public bool lineColorSpecified
		{
			get
			{
				return lineColorFieldSpecified;
			}
			set
			{
				lineColorFieldSpecified = value;
			}
		}

		[DefaultValue(LineStyleType.Solid)]
		[XmlAttribute]
		public LineStyleType lineStyle
		{
			get
			{
				return lineStyleField;
			}
			set
			{
				lineStyleField = value;
			}
		}

		[XmlIgnore]
		public bool lineStyleSpecified
		{
			get
			{
				return lineStyleFieldSpecified;
			}
			set
			{
				lineStyleFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string lineWidth
		{
			get
			{
				return lineWidthField;
			}
			set
			{
				lineWidthField = value;
			}
		}

		[XmlIgnore]
		public bool lineWidthSpecified
		{
			get
			{
				return lineWidthFieldSpecified;
			}
			set
			{
				lineWidthFieldSpecified = value;
			}
		}

		public HexagonLandXMLPlanFeature()
		{
			lineStyleField = LineStyleType.Solid;
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool linePatternSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public LineStyleType linePattern { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("code", Order=3)]
		public HexagonLandXMLPlanFeatureLineCode code { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string scale { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("Item", Order=4)]
		public HexagonLandXMLPlanFeatureCoordGeom Item { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=5)]
		public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }
	}
}
