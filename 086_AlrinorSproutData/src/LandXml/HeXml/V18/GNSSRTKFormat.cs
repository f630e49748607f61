namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public enum GNSSRTKFormat {
        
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
