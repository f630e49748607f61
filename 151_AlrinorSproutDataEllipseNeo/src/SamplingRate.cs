using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo

{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [XmlRoot(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    [Serializable]
    public enum SamplingRate {
        
        [XmlEnum("0")]
        RateAll = 0,
        
        [XmlEnum("1000")]
        Rate01 = 1000,
        
        [XmlEnum("1002")]
        Rate02 = 1002,
        
        [XmlEnum("1005")]
        Rate05 = 1005,
        
        [XmlEnum("1")]
        Rate1 = 1,
        
        [XmlEnum("2")]
        Rate2 = 2,
        
        [XmlEnum("3")]
        Rate3 = 3,
        
        [XmlEnum("4")]
        Rate4 = 4,
        
        [XmlEnum("5")]
        Rate5 = 5,
        
        [XmlEnum("6")]
        Rate6 = 6,
        
        [XmlEnum("10")]
        Rate10 = 10,
        
        [XmlEnum("12")]
        Rate12 = 12,
        
        [XmlEnum("15")]
        Rate15 = 15,
        
        [XmlEnum("20")]
        Rate20 = 20,
        
        [XmlEnum("30")]
        Rate30 = 30,
        
        [XmlEnum("60")]
        Rate60 = 60,
    }
}
