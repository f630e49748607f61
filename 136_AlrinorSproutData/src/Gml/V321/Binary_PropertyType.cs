using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
	[Serializable]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gco")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gco", IsNullable = false)]
	public class Binary_PropertyType
	{
		private Binary_Type binaryField;

		private string nilReasonField;

		[XmlElement(Order = 0)]
		public Binary_Type Binary
		{
			get
			{
				return binaryField;
			}
			set
			{
				binaryField = value;
			}
		}

		[XmlAttribute(Form = XmlSchemaForm.Qualified)]
		public string nilReason
		{
			get
			{
				return nilReasonField;
			}
			set
			{
				nilReasonField = value;
			}
		}

		public bool BinarySpecified
		{
			get
			{
				return !object.Equals(binaryField, null);
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return !object.Equals(nilReasonField, null);
			}
		}

		public Binary_PropertyType()
		{
			binaryField = new Binary_Type();
		}
	}
}
