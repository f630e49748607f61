using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class TemporalDatumType : TemporalDatumBaseType
	{
		private DateTime originField;

		[XmlElement(Order = 0)]
		public DateTime origin
		{
			get
			{
				return originField;
			}
			set
			{
				originField = value;
			}
		}

		public bool originSpecified
		{
			get
			{
				return !object.Equals((object)originField, (object)null);
			}
		}
	}
}
