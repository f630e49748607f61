/*
 * Lists the RTK data formats that HeXML 1.3 records, plus None and SBAS. Formats whose text
 * contains spaces, commas or a hyphen are mapped through XmlEnum.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    public enum GNSSRTKFormat
    {
        None,
        Alrinor4G,
        Alrinor,
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v3")]
        RTCMv3,
        [System.Xml.Serialization.XmlEnumAttribute("CMR - CMR+")]
        CMRCMR,
        /// <summary>
        /// Maps to RTCM v2 1,2. The next three members likewise keep the numbers after v2 in their
        /// XML text, while the C# names join them; for example, RTCMv21819 stands for RTCM v2
        /// 18,19.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v2 1,2")]
        RTCMv212,
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v2 9,2")]
        RTCMv292,
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v2 18,19")]
        RTCMv21819,
        [System.Xml.Serialization.XmlEnumAttribute("RTCM v2 20,21")]
        RTCMv22021,
        SBAS,
    }
}
