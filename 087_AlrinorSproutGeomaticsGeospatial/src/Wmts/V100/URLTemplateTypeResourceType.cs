using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/wmts/1.0")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum URLTemplateTypeResourceType {
        
        tile,
        
        FeatureInfo,
    }
}
