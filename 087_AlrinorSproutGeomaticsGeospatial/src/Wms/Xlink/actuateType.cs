using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.Xlink
{
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.w3.org/1999/xlink")]
    [XmlRootAttribute(Namespace="http://www.w3.org/1999/xlink", IsNullable=false)]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum actuateType {
        
        onLoad,
        
        onRequest,
        
        other,
        
        none,
    }
}
