namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public enum SubClassType {
        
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
