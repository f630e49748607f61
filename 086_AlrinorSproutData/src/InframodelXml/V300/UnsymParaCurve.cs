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
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
	public class UnsymParaCurve
	{
		private double lengthInField;

		private double lengthOutField;

		private string descField;

		private string[] textField;

		[XmlAttribute]
		public double lengthIn
		{
			get
			{
				return lengthInField;
			}
			set
			{
				lengthInField = value;
			}
		}

		[XmlAttribute]
		public double lengthOut
		{
			get
			{
				return lengthOutField;
			}
			set
			{
				lengthOutField = value;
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

		[XmlText]
		public string[] Text
		{
			get
			{
				return textField;
			}
			set
			{
				textField = value;
			}
		}

		public bool lengthInSpecified => !object.Equals((object)lengthInField, (object)null);

		public bool lengthOutSpecified => !object.Equals((object)lengthOutField, (object)null);

		public bool descSpecified => !object.Equals((object)descField, (object)null);

		public bool TextSpecified => !object.Equals((object)textField, (object)null);
	}
}
