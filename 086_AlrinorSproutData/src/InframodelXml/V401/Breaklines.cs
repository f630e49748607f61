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
	public class Breaklines
	{
		private Breakline[] breaklineField;

		private RetWall[] retWallField;

		private Feature[] featureField;

		/// <remarks />
		[XmlElement("Breakline", Order = 0)]
		public Breakline[] Breakline
		{
			get
			{
				return breaklineField;
			}
			set
			{
				breaklineField = value;
			}
		}

		/// <remarks />
		[XmlElement("RetWall", Order = 1)]
		public RetWall[] RetWall
		{
			get
			{
				return retWallField;
			}
			set
			{
				retWallField = value;
			}
		}

		/// <remarks />
		[XmlElement("Feature", Order = 2)]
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
		/// Gets a value indicating whether the Breakline property was set during deserialization.
		/// </summary>
		public bool BreaklineSpecified => !Equals(breaklineField, null);

		/// <summary>
		/// Gets a value indicating whether the RetWall property was set during deserialization.
		/// </summary>
		public bool RetWallSpecified => !Equals(retWallField, null);

		/// <summary>
		/// Gets a value indicating whether the Feature property was set during deserialization.
		/// </summary>
		public bool FeatureSpecified => !Equals(featureField, null);
	}
}
