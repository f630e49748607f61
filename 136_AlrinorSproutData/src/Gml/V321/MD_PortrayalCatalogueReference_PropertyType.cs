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
	public class MD_PortrayalCatalogueReference_PropertyType
	{
		private MD_PortrayalCatalogueReference_Type mD_PortrayalCatalogueReferenceField;

		private string uuidrefField;

		private string nilReasonField;

		[XmlElement(Order = 0)]
		public MD_PortrayalCatalogueReference_Type MD_PortrayalCatalogueReference
		{
			get
			{
				return mD_PortrayalCatalogueReferenceField;
			}
			set
			{
				mD_PortrayalCatalogueReferenceField = value;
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

		public bool MD_PortrayalCatalogueReferenceSpecified
		{
			get
			{
				return !object.Equals(mD_PortrayalCatalogueReferenceField, null);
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

		public MD_PortrayalCatalogueReference_PropertyType()
		{
			mD_PortrayalCatalogueReferenceField = new MD_PortrayalCatalogueReference_Type();
		}
	}
}
