using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/ows/1.1")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum RangeTypeRangeClosure {
        
        closed,
        
        open,
        
        [XmlEnumAttribute("open-closed")]
        openclosed,
        
        [XmlEnumAttribute("closed-open")]
        closedopen,
    }
}
