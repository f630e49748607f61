using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/wms")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum ServiceName {
        
        WMS,
    }
}
