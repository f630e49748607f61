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

		private HexagonLandXMLPointComment commentField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public HexagonLandXMLPointComment Comment {
		    get {
		        return this.commentField;
		    }
		    set {
		        this.commentField = value;
		    }
		}

		private string noteField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Note {
		    get {
		        return this.noteField;
		    }
		    set {
		        this.noteField = value;
		    }
		}

		private string coordinateSystemNameField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string CoordinateSystemName {
		    get {
		        return this.coordinateSystemNameField;
		    }
		    set {
		        this.coordinateSystemNameField = value;
		    }
		}

		private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] docFileRefField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=5)]
		public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef {
		    get {
		        return this.docFileRefField;
		    }
		    set {
		        this.docFileRefField = value;
		    }
		}

		private string nameField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name {
		    get {
		        return this.nameField;
		    }
		    set {
		        this.nameField = value;
		    }
		}

		private PointClassType pntClassField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public PointClassType pntClass {
		    get {
		        return this.pntClassField;
		    }
		    set {
		        this.pntClassField = value;
		    }
		}

		private string descField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string desc {
		    get {
		        return this.descField;
		    }
		    set {
		        this.descField = value;
		    }
		}

		private bool averagingSelectedField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool averagingSelected {
		    get {
		        return this.averagingSelectedField;
		    }
		    set {
		        this.averagingSelectedField = value;
		    }
		}

		private string cgPointReferenceField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string CgPointReference {
		    get {
		        return this.cgPointReferenceField;
		    }
		    set {
		        this.cgPointReferenceField = value;
		    }
		}

		private string displayLineworkField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string DisplayLinework {
		    get {
		        return this.displayLineworkField;
		    }
		    set {
		        this.displayLineworkField = value;
		    }
		}

		private bool isBenchMarkField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool isBenchMark {
		    get {
		        return this.isBenchMarkField;
		    }
		    set {
		        this.isBenchMarkField = value;
		    }
		}

		private bool isControlField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool isControl {
		    get {
		        return this.isControlField;
		    }
		    set {
		        this.isControlField = value;
		    }
		}

		private bool isFixedField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool isFixed {
		    get {
		        return this.isFixedField;
		    }
		    set {
		        this.isFixedField = value;
		    }
		}
	}
}
