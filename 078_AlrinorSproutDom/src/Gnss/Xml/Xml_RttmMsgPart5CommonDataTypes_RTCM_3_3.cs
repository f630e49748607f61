namespace Alrinor.Sprout.Dom.Gnss.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://alrinor-geosystems.com/sprout/schema/GNSSAntenna-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alrinor-geosystems.com/sprout/schema/GNSSAntenna-1.0", IsNullable=false)]
    public enum SatelliteSystemType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Automatic,
        
        /// <remarks/>
        GPS,
        
        /// <remarks/>
        Glonass,
        
        /// <remarks/>
        Galileo,
        
        /// <remarks/>
        Beidou,
        
        /// <remarks/>
        QZSS,
        
        /// <remarks/>
        SBAS,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://alrinor-geosystems.com/sprout/schema/GNSSAntenna-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alrinor-geosystems.com/sprout/schema/GNSSAntenna-1.0", IsNullable=false)]
    public enum FrequencyBandType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Automatic,
        
        /// <remarks/>
        L1,
        
        /// <remarks/>
        L2,
        
        /// <remarks/>
        L5,
        
        /// <remarks/>
        E5b,
        
        /// <remarks/>
        E5ab,
        
        /// <remarks/>
        E6,
    }
}
