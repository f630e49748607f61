using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum AesheticCriteriaType {
        
        MIN_CROSSINGS,
        
        MIN_AREA,
        
        MIN_BENDS,
        
        MAX_BENDS,
        
        UNIFORM_BENDS,
        
        MIN_SLOPES,
        
        MIN_EDGE_LENGTH,
        
        MAX_EDGE_LENGTH,
        
        UNIFORM_EDGE_LENGTH,
        
        MAX_ANGULAR_RESOLUTION,
        
        MIN_ASPECT_RATIO,
        
        MAX_SYMMETRIES,
    }
}
