using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo

{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [XmlRoot(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    [Serializable]
    public enum FrequencyBand {
        
        [XmlEnum("0")]
        L1AndL2,
        
        [XmlEnum("1")]
        L1,
        
        [XmlEnum("2")]
        L2,
        
        [XmlEnum("3")]
        Automatic,
        
        [XmlEnum("4")]
        IonoFree,
    }
}
