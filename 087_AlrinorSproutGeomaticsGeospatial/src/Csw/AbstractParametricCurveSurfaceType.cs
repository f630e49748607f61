using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    [XmlInclude(typeof(AbstractGriddedSurfaceType))]
    [XmlInclude(typeof(SphereType))]
    [XmlInclude(typeof(CylinderType))]
    [XmlInclude(typeof(ConeType))]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [DesignerCategory("code")]
    [Serializable]
    public class AbstractParametricCurveSurfaceType : AbstractSurfacePatchType
    {
    }
}
