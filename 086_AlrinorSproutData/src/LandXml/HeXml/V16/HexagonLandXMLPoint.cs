namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	using System.Xml.Serialization;
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
	public class HexagonLandXMLPoint : CoordinateType
  {
		private HexagonLandXMLPointPointCode pointCodeField;

		private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] onboardImagesField;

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

		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public HexagonLandXMLPointPointCode PointCode
		{
			get
			{
				return this.pointCodeField;
			}
			set
			{
				this.pointCodeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute(Order=1)]
		[System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
		public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages
		{
			get
			{
				return this.onboardImagesField;
			}
			set
			{
				this.onboardImagesField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public HexagonLandXMLPointAnnotations Annotations
		{
			get
			{
				return this.annotationsField;
			}
			set
			{
				this.annotationsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public HexagonLandXMLPointPointQuality PointQuality
		{
			get
			{
				return this.pointQualityField;
			}
			set
			{
				this.pointQualityField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string uniqueID
		{
			get
			{
				return this.uniqueIDField;
			}
			set
			{
				this.uniqueIDField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public PointClassType @class
		{
			get
			{
				return this.classField;
			}
			set
			{
				this.classField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public SubClassType subclass
		{
			get
			{
				return this.subclassField;
			}
			set
			{
				this.subclassField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool subclassSpecified
		{
			get
			{
				return this.subclassFieldSpecified;
			}
			set
			{
				this.subclassFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string lineworkFlag
		{
			get
			{
				return this.lineworkFlagField;
			}
			set
			{
				this.lineworkFlagField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool averageUsage
		{
			get
			{
				return this.averageUsageField;
			}
			set
			{
				this.averageUsageField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool averageUsageSpecified
		{
			get
			{
				return this.averageUsageFieldSpecified;
			}
			set
			{
				this.averageUsageFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public AverageStateType averageState
		{
			get
			{
				return this.averageStateField;
			}
			set
			{
				this.averageStateField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool averageStateSpecified
		{
			get
			{
				return this.averageStateFieldSpecified;
			}
			set
			{
				this.averageStateFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string applicationNumber
		{
			get
			{
				return this.applicationNumberField;
			}
			set
			{
				this.applicationNumberField = value;
			}
		}
	}
}
