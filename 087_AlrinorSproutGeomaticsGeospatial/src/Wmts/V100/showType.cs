using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.w3.org/1999/xlink")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum showType {
        
        @new,
        
        replace,
        
        embed,
        
        other,
        
        none,
    }
}
