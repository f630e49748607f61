namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum DTMAttributeType {
        
        /// <remarks/>
        determinebyfeature,
        
        /// <remarks/>
        donotinclude,
        
        /// <remarks/>
        spot,
        
        /// <remarks/>
        spotandbreak,
        
        /// <remarks/>
        @void,
        
        /// <remarks/>
        drapevoid,
        
        /// <remarks/>
        breakvoid,
        
        /// <remarks/>
        island,
        
        /// <remarks/>
        boundary,
        
        /// <remarks/>
        contour,
        
        /// <remarks/>
        feature,
        
        /// <remarks/>
        ground,
        
        /// <remarks/>
        xsection,
        
        /// <remarks/>
        user,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum GPSSolutionFrequencyEnum {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        L1,
        
        /// <remarks/>
        L2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("L2 Squared")]
        L2Squared,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Wide Lane")]
        WideLane,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Narrow Lane")]
        NarrowLane,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Iono Free")]
        IonoFree,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum GPSSolutionTypeEnum {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Code,
        
        /// <remarks/>
        Float,
        
        /// <remarks/>
        Fixed,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Network Float")]
        NetworkFloat,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Network Fixed")]
        NetworkFixed,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("WAAS Float")]
        WAASFloat,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("WAAS Fixed")]
        WAASFixed,
    }
}
