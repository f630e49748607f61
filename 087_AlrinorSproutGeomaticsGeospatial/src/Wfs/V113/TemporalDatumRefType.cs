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
	public class TemporalDatumRefType
	{
		private TemporalDatumType temporalDatumField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public TemporalDatumType TemporalDatum
		{
			get
			{
				return temporalDatumField;
			}
			set
			{
				temporalDatumField = value;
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

		public bool TemporalDatumSpecified
		{
			get
			{
				return !object.Equals((object)temporalDatumField, (object)null);
			}
		}

		public bool remoteSchemaSpecified
		{
			get
			{
				return !object.Equals((object)remoteSchemaField, (object)null);
			}
		}
	}
}
