using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class PrimeMeridianRefType
	{
		private PrimeMeridianType primeMeridianField;

		private string remoteSchemaField;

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

		public bool PrimeMeridianSpecified
		{
			get
			{
				return !object.Equals((object)primeMeridianField, (object)null);
			}
		}

		public bool remoteSchemaSpecified
		{
			get
			{
				return !object.Equals((object)remoteSchemaField, (object)null);
			}
		}

		public PrimeMeridianRefType()
		{
			primeMeridianField = new PrimeMeridianType();
		}
	}
}
