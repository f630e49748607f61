using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class PolyhedralSurfaceType : SurfaceType
{
	public PolyhedralSurfaceType()
	{
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class CompositeSurfaceType : AbstractSurfaceType
{
	private SurfacePropertyType[] surfaceMemberField;

	[XmlElement("surfaceMember")]
	public SurfacePropertyType[] surfaceMember
	{
		get
		{
			return surfaceMemberField;
		}
		set
		{
			surfaceMemberField = value;
		}
	}

	public CompositeSurfaceType()
	{
	}
}
