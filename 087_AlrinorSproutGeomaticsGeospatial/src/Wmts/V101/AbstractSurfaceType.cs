using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [XmlInclude(typeof(CompositeSurfaceType))]
    [XmlInclude(typeof(OrientableSurfaceType))]
    [XmlInclude(typeof(SurfaceType))]
    [XmlInclude(typeof(PolyhedralSurfaceType))]
    [XmlInclude(typeof(TriangulatedSurfaceType))]
    [XmlInclude(typeof(PolygonType))]
    [XmlInclude(typeof(TinType))]
    public class AbstractSurfaceType : AbstractGeometricPrimitiveType { }
}
