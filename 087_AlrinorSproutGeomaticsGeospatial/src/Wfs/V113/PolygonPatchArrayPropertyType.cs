using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	/// <remarks/>
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	public class PolygonPatchArrayPropertyType : SurfacePatchArrayPropertyType
	{
	}
}
