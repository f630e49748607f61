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
	public class Faces
	{
		private F[] fField;

		private Feature[] featureField;

		private string descField;

		private string nameField;

		private stateType stateField;

		private bool stateFieldSpecified;


		/// <remarks />
		[XmlElement("F", Order = 0)]
		public F[] F
		{
			get
			{
				return fField;
			}
			set
			{
				fField = value;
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
		/// Gets a value indicating whether the F property was set during deserialization.
		/// </summary>
		public bool FSpecified => !Equals(fField, null);

		/// <summary>
		/// Gets a value indicating whether the Feature property was set during deserialization.
		/// </summary>
		public bool FeatureSpecified => !Equals(featureField, null);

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
