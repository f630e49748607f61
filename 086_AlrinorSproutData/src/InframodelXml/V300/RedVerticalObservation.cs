namespace Alrinor.Sprout.Data.InframodelXml.V300
{
	using System.Diagnostics;
	using System.Xml.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
	public class RedVerticalObservation
	{
		private object[] itemsField;

		private string descField;

		private string nameField;

		private string stateField;

		private string oIDField;

		private purposeType purposeField;

		private bool purposeFieldSpecified;

		private string setupIDField;

		private System.DateTime dateField;

		private bool dateFieldSpecified;

		private string equipmentUsedField;

		private double heightField;

		private bool heightFieldSpecified;

		private string verticalAdjustmentField;

		private string verticalFixField;

		private double geosphoidField;

		private bool geosphoidFieldSpecified;

		private string gsDatumField;

		private string gsModelField;

		private string gsMethodField;

		private string originMarkField;

		private string verticalDatumField;

		private double localUncertainityField;

		private bool localUncertainityFieldSpecified;

		private string classField;

		private string orderField;

		private double positionalUncertainityField;

		private bool positionalUncertainityFieldSpecified;

		[System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order = 0)]
		[System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order = 0)]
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
		public string state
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
		public purposeType purpose
		{
			get
			{
				return this.purposeField;
			}
			set
			{
				this.purposeField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool purposeSpecified
		{
			get
			{
				return this.purposeFieldSpecified;
			}
			set
			{
				this.purposeFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
		public string setupID
		{
			get
			{
				return this.setupIDField;
			}
			set
			{
				this.setupIDField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
		public System.DateTime date
		{
			get
			{
				return this.dateField;
			}
			set
			{
				this.dateField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool dateSpecified
		{
			get
			{
				return this.dateFieldSpecified;
			}
			set
			{
				this.dateFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string equipmentUsed
		{
			get
			{
				return this.equipmentUsedField;
			}
			set
			{
				this.equipmentUsedField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double height
		{
			get
			{
				return this.heightField;
			}
			set
			{
				this.heightField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool heightSpecified
		{
			get
			{
				return this.heightFieldSpecified;
			}
			set
			{
				this.heightFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string verticalAdjustment
		{
			get
			{
				return this.verticalAdjustmentField;
			}
			set
			{
				this.verticalAdjustmentField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string verticalFix
		{
			get
			{
				return this.verticalFixField;
			}
			set
			{
				this.verticalFixField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double geosphoid
		{
			get
			{
				return this.geosphoidField;
			}
			set
			{
				this.geosphoidField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool geosphoidSpecified
		{
			get
			{
				return this.geosphoidFieldSpecified;
			}
			set
			{
				this.geosphoidFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string gsDatum
		{
			get
			{
				return this.gsDatumField;
			}
			set
			{
				this.gsDatumField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string gsModel
		{
			get
			{
				return this.gsModelField;
			}
			set
			{
				this.gsModelField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string gsMethod
		{
			get
			{
				return this.gsMethodField;
			}
			set
			{
				this.gsMethodField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string originMark
		{
			get
			{
				return this.originMarkField;
			}
			set
			{
				this.originMarkField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string verticalDatum
		{
			get
			{
				return this.verticalDatumField;
			}
			set
			{
				this.verticalDatumField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double localUncertainity
		{
			get
			{
				return this.localUncertainityField;
			}
			set
			{
				this.localUncertainityField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool localUncertainitySpecified
		{
			get
			{
				return this.localUncertainityFieldSpecified;
			}
			set
			{
				this.localUncertainityFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string @class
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
		public string order
		{
			get
			{
				return this.orderField;
			}
			set
			{
				this.orderField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double positionalUncertainity
		{
			get
			{
				return this.positionalUncertainityField;
			}
			set
			{
				this.positionalUncertainityField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool positionalUncertainitySpecified
		{
			get
			{
				return this.positionalUncertainityFieldSpecified;
			}
			set
			{
				this.positionalUncertainityFieldSpecified = value;
			}
		}

        public RedVerticalObservation()
        {
        }

		public bool ItemsSpecified
		{
			get { return !object.Equals(this.Items, null); }
		}

		public bool descSpecified
		{
			get { return !object.Equals(this.desc, null); }
		}

		public bool nameSpecified
		{
			get { return !object.Equals(this.name, null); }
		}

		public bool stateSpecified
		{
			get { return !object.Equals(this.state, null); }
		}

		public bool oIDSpecified
		{
			get { return !object.Equals(this.oID, null); }
		}

		public bool setupIDSpecified
		{
			get { return !object.Equals(this.setupID, null); }
		}

		public bool equipmentUsedSpecified
		{
			get { return !object.Equals(this.equipmentUsed, null); }
		}

		public bool verticalAdjustmentSpecified
		{
			get { return !object.Equals(this.verticalAdjustment, null); }
		}

		public bool verticalFixSpecified
		{
			get { return !object.Equals(this.verticalFix, null); }
		}

		public bool gsDatumSpecified
		{
			get { return !object.Equals(this.gsDatum, null); }
		}

		public bool gsModelSpecified
		{
			get { return !object.Equals(this.gsModel, null); }
		}

		public bool gsMethodSpecified
		{
			get { return !object.Equals(this.gsMethod, null); }
		}

		public bool originMarkSpecified
		{
			get { return !object.Equals(this.originMark, null); }
		}

		public bool verticalDatumSpecified
		{
			get { return !object.Equals(this.verticalDatum, null); }
		}

		public bool classSpecified
		{
			get { return !object.Equals(this.@class, null); }
		}

		public bool orderSpecified
		{
			get { return !object.Equals(this.order, null); }
		}
    }
}
