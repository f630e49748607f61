namespace Alrinor.Sprout.Data.InframodelXml.V301
{
	[System.Serializable()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
	public class Curve
	{

		private object[] itemsField;

		private ItemsChoiceType[] itemsElementNameField;

		private clockwise rotField;

		private double chordField;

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

		private double midOrdField;

		private bool midOrdFieldSpecified;

		private string nameField;

		private double radiusField;

		private double staStartField;

		private stateType stateField;

		private bool stateFieldSpecified;

		private double tangentField;

		private bool tangentFieldSpecified;

		private string oIDField;

		private string noteField;

		[System.Xml.Serialization.XmlElementAttribute("Start", typeof(PointType), Order = 0)]
		[System.Xml.Serialization.XmlElementAttribute("PI", typeof(PointType), Order = 0)]
		[System.Xml.Serialization.XmlElementAttribute("Center", typeof(PointType), Order = 0)]
		[System.Xml.Serialization.XmlElementAttribute("End", typeof(PointType), Order = 0)]
		[System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order = 0)]
		[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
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
		
		[System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order = 1)]
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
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

		public bool ItemsSpecified
		{
			get
			{
				return !object.Equals(this.itemsField, null);
			}
		}

		public bool ItemsElementNameSpecified
		{
			get
			{
				return !object.Equals(this.itemsElementNameField, null);
			}
		}

		public bool rotSpecified
		{
			get
			{
				return !object.Equals(this.rotField, null);
			}
		}

		public bool chordSpecified
		{
			get
			{
				return !object.Equals(this.chordField, null);
			}
		}
		
		public bool descSpecified
		{
			get
			{
				return !object.Equals(this.descField,  null);
			}
		}

		public bool lengthSpecified
		{
			get
			{
				return !object.Equals(this.lengthField,  null);
			}
		}
		
		public bool nameSpecified
		{
			get
			{
				return !object.Equals(this.nameField, null);
			}
		}

		public bool radiusSpecified
		{
			get
			{
				return !object.Equals(this.radiusField,  null);
			}
		}

		public bool staStartSpecified
		{
			get
			{
				return !object.Equals(this.staStartField, null);
			}
		}
		
		public bool oIDSpecified
		{
			get
			{
				return !object.Equals(this.oIDField, null);
			}
		}
		
		public bool noteSpecified
		{
			get
			{
				return !object.Equals(this.noteField, null);
			}
		}
	}
}
