using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class WGS84BoundingBoxType : BoundingBoxType
    {
    }
}
