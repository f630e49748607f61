using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CircleType : ArcType
    {
    }
}
