using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    [XmlInclude(typeof(AbstractGriddedSurfaceType))]
    [XmlInclude(typeof(AbstractParametricCurveSurfaceType))]
    [XmlInclude(typeof(CylinderType))]
    [XmlInclude(typeof(SphereType))]
    [XmlInclude(typeof(ConeType))]
    [XmlInclude(typeof(PolygonPatchType))]
    [XmlInclude(typeof(TriangleType))]
    [XmlInclude(typeof(RectangleType))]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [DesignerCategory("code")]
    [Serializable]
    public abstract class AbstractSurfacePatchType
    {
    }
}
