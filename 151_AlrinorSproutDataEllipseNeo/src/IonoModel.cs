using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo

{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [XmlRoot(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    [Serializable]
    public enum IonoModel {
        
        [XmlEnum("0")]
        Standard,
        
        [XmlEnum("1")]
        NoModel,
        
        [XmlEnum("2")]
        ComputeModel,
        
        [XmlEnum("3")]
        GlobalRegionalModel,
        
        [XmlEnum("4")]
        Klobuchar,
        
        [XmlEnum("5")]
        Automatic,
    }
}
