using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[XmlInclude(typeof(AbstractDatumType))]
	[XmlInclude(typeof(VerticalDatumType))]
	[XmlInclude(typeof(EngineeringDatumType))]
	[XmlInclude(typeof(GeodeticDatumType))]
	[XmlInclude(typeof(ImageDatumType))]
	[XmlInclude(typeof(TemporalDatumBaseType))]
	[XmlInclude(typeof(TemporalDatumType))]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public abstract class AbstractDatumBaseType : DefinitionType
	{
	}
}
