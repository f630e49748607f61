using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum FileValueModelType {
        
        [XmlEnumAttribute("Record Interleaved")]
        RecordInterleaved,
    }
}
