using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo

{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [XmlRoot(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [Serializable]
    public enum IonoActivity {
        
        [XmlEnum("0")]
        Low,
        
        [XmlEnum("1")]
        Medium,
        
        [XmlEnum("2")]
        High,
        
        [XmlEnum("3")]
        Automatic,
    }
}
