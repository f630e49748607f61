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
	public class F
	{
		private string iField;

		private string[] nField;

		private string bField;

		private string textField;

		/// <remarks />
		[XmlAttribute(DataType = "integer")]
		public string i
		{
			get
			{
				return iField;
			}
			set
			{
				iField = value;
			}
		}

		/// <remarks />
		[XmlAttribute(DataType = "integer")]
		public string[] n
		{
			get
			{
				return nField;
			}
			set
			{
				nField = value;
			}
		}

		/// <remarks />
		[XmlAttribute(DataType = "positiveInteger")]
		public string b
		{
			get
			{
				return bField;
			}
			set
			{
				bField = value;
			}
		}

		/// <remarks />
		[XmlText]
		public string Text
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

		/// <summary>
		/// Gets a value indicating whether the i property was set during deserialization.
		/// </summary>
		public bool iSpecified => !Equals(iField, null);

		/// <summary>
		/// Gets a value indicating whether the n property was set during deserialization.
		/// </summary>
		public bool nSpecified => !Equals(nField, null);

		/// <summary>
		/// Gets a value indicating whether the b property was set during deserialization.
		/// </summary>
		public bool bSpecified => !Equals(bField, null);

		/// <summary>
		/// Gets a value indicating whether the Text property was set during deserialization.
		/// </summary>
		public bool TextSpecified => !Equals(textField, null);
	}
}
