using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class StaEquationFeature : InframodelAbstractFeatureType
	{
		private StaEquationFeatureProperty[] propertyField;

		private DocFileRef[] docFileRefField;

		private FeatureType[] featureField;

		[XmlElement("Property", Order = 0)]
		public StaEquationFeatureProperty[] Property
		{
			get
			{
				return propertyField;
			}
			set
			{
				propertyField = value;
			}
		}

		[XmlElement("DocFileRef", Order = 1)]
		public DocFileRef[] DocFileRef
		{
			get
			{
				return docFileRefField;
			}
			set
			{
				docFileRefField = value;
			}
		}

		[XmlElement("Feature", Order = 2)]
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

		public bool PropertySpecified => !object.Equals((object)propertyField, (object)null);

		public bool DocFileRefSpecified => !object.Equals((object)docFileRefField, (object)null);

		public bool FeatureSpecified => !object.Equals((object)featureField, (object)null);
	}
}
