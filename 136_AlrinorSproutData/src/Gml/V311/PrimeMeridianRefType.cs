using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[XmlRoot("usesPrimeMeridian", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
	public class PrimeMeridianRefType
	{
		private PrimeMeridianType primeMeridianField;

		private string remoteSchemaField;

		public PrimeMeridianRefType()
		{
			primeMeridianField = new PrimeMeridianType();
		}

		[XmlElement(Order = 0)]
		public PrimeMeridianType PrimeMeridian
		{
			get
			{
				return primeMeridianField;
			}
			set
			{
				primeMeridianField = value;
			}
		}

		[XmlAttribute(Form = XmlSchemaForm.Qualified, DataType = "anyURI")]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}

		public bool PrimeMeridianSpecified => !object.Equals(primeMeridianField, null);

		public bool remoteSchemaSpecified => !object.Equals(remoteSchemaField, null);
	}
}
