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
	public class StaEquationFeatureProperty
	{
		private InframodelStaEquationLabelType labelField;

		private string valueField;

		[XmlAttribute]
		public InframodelStaEquationLabelType label
		{
			get
			{
				return labelField;
			}
			set
			{
				labelField = value;
			}
		}

		[XmlAttribute]
		public string value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}

		public bool labelSpecified => !object.Equals((object)labelField, (object)null);

		public bool valueSpecified => !object.Equals((object)valueField, (object)null);
	}
}
