namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    public enum ResidualDistrKindType
    {
        [System.Xml.Serialization.XmlEnumAttribute("no distribution")]
        nodistribution,

        [System.Xml.Serialization.XmlEnumAttribute("distribution with 1/distance")]
        distributionwith1distance,

        [System.Xml.Serialization.XmlEnumAttribute("distribution with 1/distance^2")]
        distributionwith1distance2,

        [System.Xml.Serialization.XmlEnumAttribute("distribution with 1/distance^(3/2)")]
        distributionwith1distance32,

        [System.Xml.Serialization.XmlEnumAttribute("multi quadratic distribution")]
        multiquadraticdistribution,
    }
}
