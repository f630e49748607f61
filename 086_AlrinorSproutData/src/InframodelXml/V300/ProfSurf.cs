using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class ProfSurf
	{
		private string[] pntList2DField;

		private FeatureType[] featureField;

		private string nameField;

		private string descField;

		private stateType stateField;

		private bool stateFieldSpecified;

		[XmlElement("PntList2D", Order = 0)]
		public string[] PntList2D
		{
			get
			{
				return pntList2DField;
			}
			set
			{
				pntList2DField = value;
			}
		}

		[XmlElement("Feature", Order = 1)]
		public FeatureType[] Feature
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

		public bool PntList2DSpecified => !object.Equals((object)pntList2DField, (object)null);

		public bool FeatureSpecified => !object.Equals((object)featureField, (object)null);

		public bool nameSpecified => !object.Equals((object)nameField, (object)null);

		public bool descSpecified => !object.Equals((object)descField, (object)null);
	}
}
