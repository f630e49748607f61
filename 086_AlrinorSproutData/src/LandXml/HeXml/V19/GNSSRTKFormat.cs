/*
 * Lists RTK data formats as XML text. Members without XmlEnum use their own names. The others use
 * only their XmlEnum string, so RTCMv212 is written as "RTCM v2 1,2", and only that exact text
 * reads back as RTCMv212.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// The enum is not marked [Flags], so the serializer reads a value such as "CMR - CMR+" as one
    /// whole token rather than splitting it at its spaces into several members.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public enum GNSSRTKFormat
    {
        /// <remarks/>
        None,
        /// <remarks/>
        Alrinor4G,
        /// <remarks/>
        Alrinor,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v3")]
        RTCMv3,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CMR - CMR+")]
        CMRCMR,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v2 1,2")]
        RTCMv212,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v2 9,2")]
        RTCMv292,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v2 18,19")]
        RTCMv21819,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v2 20,21")]
        RTCMv22021,
        /// <remarks/>
        SBAS,
    }
}
