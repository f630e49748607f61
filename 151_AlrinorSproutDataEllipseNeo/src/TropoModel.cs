using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo

{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [Serializable]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [XmlRoot(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    public enum TropoModel {
        
        [XmlEnum("0")]
        Hopfield,
        
        [XmlEnum("1")]
        SimplifiedHopfield,
        
        [XmlEnum("2")]
        Saastamoinen,
        
        [XmlEnum("3")]
        EssenAndFroome,
        
        [XmlEnum("4")]
        NoTroposphere,
        
        [XmlEnum("5")]
        Computed,
        
        [XmlEnum("6")]
        Automatic,
        
        [XmlEnum("7")]
        Unknown,
        
        [XmlEnum("8")]
        UNBabc,
        
        [XmlEnum("9")]
        VMF,
    }
}
