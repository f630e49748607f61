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
	public class Boundaries
	{
		private Boundary[] boundaryField;

		private Feature[] featureField;

		/// <remarks />
		[XmlElement("Boundary", Order = 0)]
		public Boundary[] Boundary
		{
			get
			{
				return boundaryField;
			}
			set
			{
				boundaryField = value;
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

		/// <summary>
		/// Gets a value indicating whether the Boundary property was set during deserialization.
		/// </summary>
		public bool BoundarySpecified => !Equals(boundaryField, null);

		/// <summary>
		/// Gets a value indicating whether the Feature property was set during deserialization.
		/// </summary>
		public bool FeatureSpecified => !Equals(featureField, null);
	}
}
