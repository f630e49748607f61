using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace Alrinor.Sprout.Data.EllipseNeo {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    public enum EphemerisType {
        
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Broadcast,
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Precise,
    }
}
