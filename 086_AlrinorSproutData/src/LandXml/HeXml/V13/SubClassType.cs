namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    public enum SubClassType
    {
        none,
        TPS,

        [System.Xml.Serialization.XmlEnumAttribute("GPS code")]
        GPScode,

        [System.Xml.Serialization.XmlEnumAttribute("GPS float")]
        GPSfloat,

        [System.Xml.Serialization.XmlEnumAttribute("GPS phase")]
        GPSphase,
        level,

        [System.Xml.Serialization.XmlEnumAttribute("GPS hidden point")]
        GPShiddenpoint,
        coordGeom,
        heightOnly,
        positionOnly,
        positionAndHeight,

        [System.Xml.Serialization.XmlEnumAttribute("GPS phase xRTK")]
        GPSphasexRTK,
    }
}
