using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class StaEquation
	{
		private StaEquationFeature[] featureField;

		private double staAheadField;

		private double staBackField;

		private double staInternalField;

		private stationIncrementDirectionType staIncrementField;

		private bool staIncrementFieldSpecified;

		private string descField;

		[XmlElement("Feature", Order = 0)]
		public StaEquationFeature[] Feature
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
		public double staAhead
		{
			get
			{
				return staAheadField;
			}
			set
			{
				staAheadField = value;
			}
		}

		[XmlAttribute]
		public double staBack
		{
			get
			{
				return staBackField;
			}
			set
			{
				staBackField = value;
			}
		}

		[XmlAttribute]
		public double staInternal
		{
			get
			{
				return staInternalField;
			}
			set
			{
				staInternalField = value;
			}
		}

		[XmlAttribute]
		public stationIncrementDirectionType staIncrement
		{
			get
			{
				return staIncrementField;
			}
			set
			{
				staIncrementField = value;
			}
		}

		[XmlIgnore]
		public bool staIncrementSpecified
		{
			get
			{
				return staIncrementFieldSpecified;
			}
			set
			{
				staIncrementFieldSpecified = value;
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

		public bool FeatureSpecified => !object.Equals((object)featureField, (object)null);

		public bool staAheadSpecified => !object.Equals((object)staAheadField, (object)null);

		public bool staBackSpecified => !object.Equals((object)staBackField, (object)null);

		public bool staInternalSpecified => !object.Equals((object)staInternalField, (object)null);

		public bool descSpecified => !object.Equals((object)descField, (object)null);
	}
}
