using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[XmlInclude(typeof(MultiGeometryType))]
[XmlInclude(typeof(MultiSurfaceType))]
[XmlInclude(typeof(MultiPolygonType))]
[XmlInclude(typeof(MultiPointType))]
[XmlInclude(typeof(MultiSolidType))]
[XmlInclude(typeof(MultiCurveType))]
[XmlInclude(typeof(MultiLineStringType))]
public abstract class AbstractGeometricAggregateType : AbstractGeometryType
{
}
