/*
 * Defines the HeXML 1.1 subclass values as an enum that XmlSerializer reads and writes as text in
 * the HeXML-1.1 namespace.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public enum SubClassType
    {
        none,
        TPS,
        /// <summary>
        /// XmlEnum sets the exact text, so GPScode is written as "GPS code" and only that spaced
        /// text reads back as GPScode. Unmarked members such as TPS use their own names.
        /// </summary>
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
