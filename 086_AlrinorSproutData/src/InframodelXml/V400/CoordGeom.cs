using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V400
{
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public class CoordGeom
	{
		private object[] itemsField;

		private Feature[] featureField;

		private string descField;

		private string nameField;

		private stateType stateField;

		private bool stateFieldSpecified;

		private string oIDField;

		[XmlElement("Spiral", typeof(Spiral), Order=0)]
		[XmlElement("Chain", typeof(Chain), Order=0)]
		[XmlElement("IrregularLine", typeof(IrregularLine), Order=0)]
		[XmlElement("Line", typeof(Line), Order=0)]
		[XmlElement("Curve", typeof(Curve), Order=0)]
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

		[XmlElement("Feature", Order=1)]
		public Feature[] Feature
		{
			get
			{
				return this.featureField;
			}
			set
			{
				this.featureField = value;
			}
		}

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

		public bool ItemsSpecified
		{
			get
			{
				return !object.Equals((object)this.itemsField, (object)null);
			}
		}

		public bool FeatureSpecified
		{
			get
			{
				return !object.Equals((object)this.featureField, (object)null);
			}
		}

		public bool descSpecified
		{
			get
			{
				return !object.Equals((object)this.descField, (object)null);
			}
		}

		public bool nameSpecified
		{
			get
			{
				return !object.Equals((object)this.nameField, (object)null);
			}
		}

		public bool oIDSpecified
		{
			get
			{
				return !object.Equals((object)this.oIDField, (object)null);
			}
		}
	}
}
