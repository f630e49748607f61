namespace Alrinor.Sprout.Data.LandXml.V11
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Xml.Serialization;


	/// <remarks/>
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
	[DesignerCategory("code")]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
	public partial class DocFileRef {

		private string nameField;

		private string locationField;

		private string fileTypeField;

		private string fileFormatField;
    
		/// <remarks/>
		[XmlAttribute]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		/// <remarks/>
    		[XmlAttribute(DataType = "anyURI")]
		public string location
		{
			get
			{
				return this.locationField;
			}
			set
			{
				this.locationField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string fileType
		{
			get
			{
				return this.fileTypeField;
			}
			set
			{
				this.fileTypeField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string fileFormat
		{
			get
			{
				return this.fileFormatField;
			}
			set
			{
				this.fileFormatField = value;
			}
		}
	}

	/// <remarks/>
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
	[DesignerCategory("code")]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
	public partial class Curve1 {

		private Curve curveField;

    		/// <remarks/>
    		public Curve Curve
		{
			get
			{
				return this.curveField;
			}
			set
			{
				this.curveField = value;
			}
		}
	}

	/// <remarks/>
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
	public partial class Curve {

		private object[] itemsField;

		private ItemsChoiceType[] itemsElementNameField;

		private clockwise rotField;

		private double chordField;

		private bool chordFieldSpecified;

		private curveType crvTypeField;

		private bool crvTypeFieldSpecified;

		private double deltaField;

		private bool deltaFieldSpecified;

		private string descField;

		private double dirEndField;

		private bool dirEndFieldSpecified;

		private double dirStartField;

		private bool dirStartFieldSpecified;

		private double externalField;

		private bool externalFieldSpecified;

		private double lengthField;

		private bool lengthFieldSpecified;

		private double midOrdField;

		private bool midOrdFieldSpecified;

		private string nameField;

		private double radiusField;

		private bool radiusFieldSpecified;

		private double staStartField;

		private bool staStartFieldSpecified;

		private stateType stateField;

		private bool stateFieldSpecified;

		private double tangentField;

		private bool tangentFieldSpecified;

		private string oIDField;

		private string noteField;
    
		/// <remarks/>
		[XmlElement("Center", typeof(PointType))]
		[XmlChoiceIdentifier("ItemsElementName")]
		[XmlElement("Start", typeof(PointType))]
		[XmlElement("Feature", typeof(Feature))]
		[XmlElement("PI", typeof(PointType))]
		[XmlElement("End", typeof(PointType))]
		public object[] Items
		{
			get
			{
				return this.itemsField;
			}
			set
			{
				this.itemsField = value;
			}
		}

		/// <remarks/>
		[XmlElement("ItemsElementName")]
		[XmlIgnore]
		public ItemsChoiceType[] ItemsElementName
		{
			get
			{
				return this.itemsElementNameField;
			}
			set
			{
				this.itemsElementNameField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public clockwise rot
		{
			get
			{
				return this.rotField;
			}
			set
			{
				this.rotField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double chord
		{
			get
			{
				return this.chordField;
			}
			set
			{
				this.chordField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool chordSpecified
		{
			get
			{
				return this.chordFieldSpecified;
			}
			set
			{
				this.chordFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public curveType crvType
		{
			get
			{
				return this.crvTypeField;
			}
			set
			{
				this.crvTypeField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool crvTypeSpecified
		{
			get
			{
				return this.crvTypeFieldSpecified;
			}
			set
			{
				this.crvTypeFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double delta
		{
			get
			{
				return this.deltaField;
			}
			set
			{
				this.deltaField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool deltaSpecified
		{
			get
			{
				return this.deltaFieldSpecified;
			}
			set
			{
				this.deltaFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string desc
		{
			get
			{
				return this.descField;
			}
			set
			{
				this.descField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double dirEnd
		{
			get
			{
				return this.dirEndField;
			}
			set
			{
				this.dirEndField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool dirEndSpecified
		{
			get
			{
				return this.dirEndFieldSpecified;
			}
			set
			{
				this.dirEndFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double dirStart
		{
			get
			{
				return this.dirStartField;
			}
			set
			{
				this.dirStartField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool dirStartSpecified
		{
			get
			{
				return this.dirStartFieldSpecified;
			}
			set
			{
				this.dirStartFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double external
		{
			get
			{
				return this.externalField;
			}
			set
			{
				this.externalField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool externalSpecified
		{
			get
			{
				return this.externalFieldSpecified;
			}
			set
			{
				this.externalFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double length
		{
			get
			{
				return this.lengthField;
			}
			set
			{
				this.lengthField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool lengthSpecified
		{
			get
			{
				return this.lengthFieldSpecified;
			}
			set
			{
				this.lengthFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double midOrd
		{
			get
			{
				return this.midOrdField;
			}
			set
			{
				this.midOrdField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool midOrdSpecified
		{
			get
			{
				return this.midOrdFieldSpecified;
			}
			set
			{
				this.midOrdFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double radius
		{
			get
			{
				return this.radiusField;
			}
			set
			{
				this.radiusField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool radiusSpecified
		{
			get
			{
				return this.radiusFieldSpecified;
			}
			set
			{
				this.radiusFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double staStart
		{
			get
			{
				return this.staStartField;
			}
			set
			{
				this.staStartField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool staStartSpecified
		{
			get
			{
				return this.staStartFieldSpecified;
			}
			set
			{
				this.staStartFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public stateType state
		{
			get
			{
				return this.stateField;
			}
			set
			{
				this.stateField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool stateSpecified
		{
			get
			{
				return this.stateFieldSpecified;
			}
			set
			{
				this.stateFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double tangent
		{
			get
			{
				return this.tangentField;
			}
			set
			{
				this.tangentField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool tangentSpecified
		{
			get
			{
				return this.tangentFieldSpecified;
			}
			set
			{
				this.tangentFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string oID
		{
			get
			{
				return this.oIDField;
			}
			set
			{
				this.oIDField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string note
		{
			get
			{
				return this.noteField;
			}
			set
			{
				this.noteField = value;
			}
		}
	}

	/// <remarks/>
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
	public partial class Curve2 {

		private Curve curveField;
    
		/// <remarks/>
		public Curve Curve
		{
			get
			{
				return this.curveField;
			}
			set
			{
				this.curveField = value;
			}
		}
	}

	/// <remarks/>
	[Serializable]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
	[DesignerCategory("code")]
	public partial class InSpiral {

		private Spiral spiralField;
    
		/// <remarks/>
		public Spiral Spiral
		{
			get
			{
				return this.spiralField;
			}
			set
			{
				this.spiralField = value;
			}
		}
	}

	/// <remarks/>
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
	[DesignerCategory("code")]
	public partial class OutSpiral {

		private Spiral spiralField;
    
		/// <remarks/>
		public Spiral Spiral
		{
			get
			{
				return this.spiralField;
			}
			set
			{
				this.spiralField = value;
			}
		}
	}
}
