using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
	[DebuggerStepThrough]
	public class Boundary
	{
		private object itemField;

		private Feature[] featureField;

		private surfBndType bndTypeField;

		private bool edgeTrimField;

		private double areaField;

		private bool areaFieldSpecified;

		private string descField;

		private string nameField;

		private stateType stateField;

		private bool stateFieldSpecified;

		private ItemChoiceType itemElementNameField;

		/// <remarks />
		[XmlElement("PntList2D", typeof(string), Order = 0)]
		[XmlElement("PntList3D", typeof(string), Order = 0)]
		[XmlChoiceIdentifier("ItemElementName")]
		public object Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
			}
		}

		/// <remarks />
		[XmlElement("ItemElementName")]
		[XmlIgnore]
		public ItemChoiceType ItemElementName
		{
			get
			{
				return itemElementNameField;
			}
			set
			{
				itemElementNameField = value;
			}
		}

		/// <remarks />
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

		/// <remarks />
		[XmlAttribute]
		public surfBndType bndType
		{
			get
			{
				return bndTypeField;
			}
			set
			{
				bndTypeField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public bool edgeTrim
		{
			get
			{
				return edgeTrimField;
			}
			set
			{
				edgeTrimField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double area
		{
			get
			{
				return areaField;
			}
			set
			{
				areaField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool areaSpecified
		{
			get
			{
				return areaFieldSpecified;
			}
			set
			{
				areaFieldSpecified = value;
			}
		}

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <summary>
		/// Gets a value indicating whether the Item property was set during deserialization.
		/// </summary>
		public bool ItemSpecified => !Equals(itemField, null);

		/// <summary>
		/// Gets a value indicating whether the Feature property was set during deserialization.
		/// </summary>
		public bool FeatureSpecified => !Equals(featureField, null);

		public bool bndTypeSpecified => !Equals(bndTypeField, null);

		public bool edgeTrimSpecified => !Equals(edgeTrimField, null);

		/// <summary>
		/// Gets a value indicating whether the desc property was set during deserialization.
		/// </summary>
		public bool descSpecified => !Equals(descField, null);

		/// <summary>
		/// Gets a value indicating whether the name property was set during deserialization.
		/// </summary>
		public bool nameSpecified => !Equals(nameField, null);
	}
}
