using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/wms/capabilities_1_1_1")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum ExtentNearestValue {
        
        [XmlEnumAttribute("0")]
        Item0,
        
        [XmlEnumAttribute("1")]
        Item1,
    }
}
