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
    [XmlInclude(typeof(OrientableCurveType))]
    [XmlInclude(typeof(LineStringType))]
    [XmlInclude(typeof(PointType))]
    [XmlInclude(typeof(PolygonType))]
    [XmlInclude(typeof(AbstractSurfaceType))]
    [XmlInclude(typeof(CompositeSurfaceType))]
    [XmlInclude(typeof(OrientableSurfaceType))]
    [XmlInclude(typeof(SurfaceType))]
    [XmlInclude(typeof(SolidType))]
    [XmlInclude(typeof(AbstractSolidType))]
    [XmlInclude(typeof(CompositeSolidType))]
    [XmlInclude(typeof(TinType))]
    [XmlInclude(typeof(PolyhedralSurfaceType))]
    [XmlInclude(typeof(TriangulatedSurfaceType))]
    [XmlInclude(typeof(AbstractCurveType))]
    [XmlInclude(typeof(CurveType))]
    [XmlInclude(typeof(CompositeCurveType))]
    public abstract class AbstractGeometricPrimitiveType : AbstractGeometryType { }
}
