/*
 * Measurement subclasses of HeXML 1.9 points. Names without spaces serialize as themselves, while
 * the GPS members carry XmlEnum texts with spaces, such as "GPS phase xRTK".
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// Example: reading the text "GPS PPP converged" yields GPSPPPconverged, while the text
    /// "GPSPPPconverged" matches no member and deserialization fails; none is zero and therefore
    /// the default.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public enum SubClassType
    {
        /// <remarks/>
        none,
        /// <remarks/>
        TPS,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GPS code")]
        GPScode,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GPS float")]
        GPSfloat,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GPS phase")]
        GPSphase,
        /// <remarks/>
        level,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GPS hidden point")]
        GPShiddenpoint,
        /// <remarks/>
        coordGeom,
        /// <remarks/>
        heightOnly,
        /// <remarks/>
        positionOnly,
        /// <remarks/>
        positionAndHeight,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GPS phase xRTK")]
        GPSphasexRTK,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GPS PPP converging")]
        GPSPPPconverging,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GPS PPP converged")]
        GPSPPPconverged,
    }
}
