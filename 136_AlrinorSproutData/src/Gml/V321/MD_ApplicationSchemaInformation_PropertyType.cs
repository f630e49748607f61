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
	public class MD_ApplicationSchemaInformation_PropertyType
	{
		private MD_ApplicationSchemaInformation_Type mD_ApplicationSchemaInformationField;

		private string uuidrefField;

		private string nilReasonField;

		[XmlElement(Order = 0)]
		public MD_ApplicationSchemaInformation_Type MD_ApplicationSchemaInformation
		{
			get
			{
				return mD_ApplicationSchemaInformationField;
			}
			set
			{
				mD_ApplicationSchemaInformationField = value;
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

		public bool MD_ApplicationSchemaInformationSpecified
		{
			get
			{
				return !object.Equals(mD_ApplicationSchemaInformationField, null);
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

		public MD_ApplicationSchemaInformation_PropertyType()
		{
			mD_ApplicationSchemaInformationField = new MD_ApplicationSchemaInformation_Type();
		}
	}
}
