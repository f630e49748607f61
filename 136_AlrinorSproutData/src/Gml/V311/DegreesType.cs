using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[XmlRoot("degrees", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
	public class DegreesType
	{
		private string directionField;

		private string valueField;

		[XmlAttribute]
		public string direction
		{
			get
			{
				return directionField;
			}
			set
			{
				directionField = value;
			}
		}

		[XmlText(DataType = "nonNegativeInteger")]
		public string Value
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

		public bool directionSpecified => !object.Equals(directionField, null);

		public bool ValueSpecified => !object.Equals(valueField, null);
	}
}
