using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
	[Serializable]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	public class LI_Source_PropertyType
	{
		private LI_Source_Type lI_SourceField;

		private string uuidrefField;

		private string nilReasonField;

		[XmlElement(Order = 0)]
		public LI_Source_Type LI_Source
		{
			get
			{
				return lI_SourceField;
			}
			set
			{
				lI_SourceField = value;
			}
		}

		[XmlAttribute]
		public string uuidref
		{
			get
			{
				return uuidrefField;
			}
			set
			{
				uuidrefField = value;
			}
		}

		[XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.isotc211.org/2005/gco")]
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

		public bool LI_SourceSpecified
		{
			get
			{
				return !object.Equals(lI_SourceField, null);
			}
		}

		public bool uuidrefSpecified
		{
			get
			{
				return !object.Equals(uuidrefField, null);
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return !object.Equals(nilReasonField, null);
			}
		}

		public LI_Source_PropertyType()
		{
			lI_SourceField = new LI_Source_Type();
		}
	}
}
