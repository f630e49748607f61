using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.w3.org/2001/SMIL20/")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum animatePrototypeAccumulate {
        
        none,
        
        sum,
    }
}
