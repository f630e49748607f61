using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo

{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [XmlRoot(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    [Serializable]
    public enum SolutionType {
        
        [XmlEnum("0")]
        Automatic,
        
        [XmlEnum("1")]
        Phase,
        
        [XmlEnum("2")]
        Float,
        
        [XmlEnum("3")]
        Code,
    }
}
