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
    [XmlInclude(typeof(AbstractParametricCurveSurfaceType))]
    [XmlInclude(typeof(RectangleType))]
    [XmlInclude(typeof(TriangleType))]
    [XmlInclude(typeof(SphereType))]
    [XmlInclude(typeof(ConeType))]
    [XmlInclude(typeof(CylinderType))]
    [XmlInclude(typeof(AbstractGriddedSurfaceType))]
    [XmlInclude(typeof(PolygonPatchType))]
    public abstract class AbstractSurfacePatchType { }
}
