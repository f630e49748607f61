using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V402
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
	public class Cant
	{
		private object[] itemsField;

		private Feature[] featureField;

		private string nameField;

		private string descField;

		private stateType stateField;

		private bool stateFieldSpecified;

		private double equilibriumConstantField;

		private bool equilibriumConstantFieldSpecified;

		private double appliedCantConstantField;

		private bool appliedCantConstantFieldSpecified;

		private double gaugeField;

		private string rotationPointField;

		[XmlElement("SpeedStation", typeof(SpeedStation), Order = 0)]
		[XmlElement("CantStation", typeof(CantStation), Order = 0)]
		public object[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
			}
		}

		[XmlElement("Feature", Order = 1)]
		public Feature[] Feature
		{
			get
			{
				return featureField;
			}
			set
			{
				featureField = value;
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
		public string desc
		{
			get
			{
				return descField;
			}
			set
			{
				descField = value;
			}
		}

		[XmlAttribute]
		public stateType state
		{
			get
			{
				return stateField;
			}
			set
			{
				stateField = value;
			}
		}

		[XmlIgnore]
		public bool stateSpecified
		{
			get
			{
				return stateFieldSpecified;
			}
			set
			{
				stateFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double equilibriumConstant
		{
			get
			{
				return equilibriumConstantField;
			}
			set
			{
				equilibriumConstantField = value;
			}
		}

		[XmlIgnore]
		public bool equilibriumConstantSpecified
		{
			get
			{
				return equilibriumConstantFieldSpecified;
			}
			set
			{
				equilibriumConstantFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double appliedCantConstant
		{
			get
			{
				return appliedCantConstantField;
			}
			set
			{
				appliedCantConstantField = value;
			}
		}

		[XmlIgnore]
		public bool appliedCantConstantSpecified
		{
			get
			{
				return appliedCantConstantFieldSpecified;
			}
			set
			{
				appliedCantConstantFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double gauge
		{
			get
			{
				return gaugeField;
			}
			set
			{
				gaugeField = value;
			}
		}

		[XmlAttribute]
		public string rotationPoint
		{
			get
			{
				return rotationPointField;
			}
			set
			{
				rotationPointField = value;
			}
		}

		public bool ItemsSpecified => !object.Equals(itemsField, null);

		public bool FeatureSpecified => !object.Equals(featureField, null);

		public bool nameSpecified => !object.Equals(nameField, null);

		public bool descSpecified => !object.Equals(descField, null);

		public bool gaugeSpecified => !object.Equals(gaugeField, null);

		public bool rotationPointSpecified => !object.Equals(rotationPointField, null);
	}
}
