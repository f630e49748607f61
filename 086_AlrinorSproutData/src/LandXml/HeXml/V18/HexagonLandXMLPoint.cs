using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.V12;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	[GeneratedCode("System.Xml", "4.6.1590.0")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
	[DesignerCategory("code")]
	public partial class HexagonLandXMLPoint : CoordinateType
	{
		private HexagonLandXMLPointPointCode pointCodeField;
		private DocFileRef[] onboardImagesField;
		private HexagonLandXMLPointAnnotations annotationsField;
		private HexagonLandXMLPointPointQuality pointQualityField;
		private string uniqueIDField;
		private PointClassType classField;
		private SubClassType subclassField;
		private bool subclassFieldSpecified;
		private string lineworkFlagField;
		private bool averageUsageField;
		private bool averageUsageFieldSpecified;
		private AverageStateType averageStateField;
		private bool averageStateFieldSpecified;
		private string applicationNumberField;
		[XmlElement(Order = 0)]
		public HexagonLandXMLPointPointCode PointCode
		{
			get
			{
				return pointCodeField;
			}
			set
			{
				pointCodeField = value;
			}
		}
		[XmlArray(Order = 1)]
		[XmlArrayItem("DocFileRef", typeof(DocFileRef), IsNullable = false, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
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
		public HexagonLandXMLPointAnnotations Annotations
		{
			get
			{
				return annotationsField;
			}
			set
			{
				annotationsField = value;
			}
		}
		[XmlElement(Order = 3)]
		public HexagonLandXMLPointPointQuality PointQuality
		{
			get
			{
				return pointQualityField;
			}
			set
			{
				pointQualityField = value;
			}
		}
		[XmlAttribute]
		public string uniqueID
		{
			get
			{
				return uniqueIDField;
			}
			set
			{
				uniqueIDField = value;
			}
		}
		[XmlAttribute]
		public PointClassType @class
		{
			get
			{
				return classField;
			}
			set
			{
				classField = value;
			}
		}
		[XmlAttribute]
		public SubClassType subclass
		{
			get
			{
				return subclassField;
			}
			set
			{
				subclassField = value;
			}
		}
		[XmlIgnore]
		public bool subclassSpecified
		{
			get
			{
				return subclassFieldSpecified;
			}
			set
			{
				subclassFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public string lineworkFlag
		{
			get
			{
				return lineworkFlagField;
			}
			set
			{
				lineworkFlagField = value;
			}
		}
		[XmlAttribute]
		public bool averageUsage
		{
			get
			{
				return averageUsageField;
			}
			set
			{
				averageUsageField = value;
			}
		}
		[XmlIgnore]
		public bool averageUsageSpecified
		{
			get
			{
				return averageUsageFieldSpecified;
			}
			set
			{
				averageUsageFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public AverageStateType averageState
		{
			get
			{
				return averageStateField;
			}
			set
			{
				averageStateField = value;
			}
		}
		[XmlIgnore]
		public bool averageStateSpecified
		{
			get
			{
				return averageStateFieldSpecified;
			}
			set
			{
				averageStateFieldSpecified = value;
			}
		}
		[XmlAttribute(DataType = "integer")]
		public string applicationNumber
		{
			get
			{
				return applicationNumberField;
			}
			set
			{
				applicationNumberField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public PointClassType pointType { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Description { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool meanPointSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool meanPoint { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool ignore { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool only2D { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string displayLinework { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=4)]
		public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string pntRef { get; set; }
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name { get; set; }
	}
}
