namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute("AdverseSE", Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum adverseSEType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("non-adverse")]
        nonadverse,
        
        /// <remarks/>
        adverse,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum beaconProtectionType {
        
        /// <remarks/>
        cover,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cover and box")]
        coverandbox,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fence enclosure")]
        fenceenclosure,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("marker post")]
        markerpost,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no protection")]
        noprotection,
        
        /// <remarks/>
        other,
        
        /// <remarks/>
        quadripod,
        
        /// <remarks/>
        unknown,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum beaconType {
        
        /// <remarks/>
        cairn,
        
        /// <remarks/>
        chimney,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("large quadripod")]
        largequadripod,
        
        /// <remarks/>
        lighthouse,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("marine beacon")]
        marinebeacon,
        
        /// <remarks/>
        mast,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mast with targets")]
        mastwithtargets,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no beacon")]
        nobeacon,
        
        /// <remarks/>
        other,
        
        /// <remarks/>
        pillar,
        
        /// <remarks/>
        post,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("small quadripod")]
        smallquadripod,
        
        /// <remarks/>
        tower,
        
        /// <remarks/>
        tripod,
        
        /// <remarks/>
        unknown,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum breakLineType {
        
        /// <remarks/>
        standard,
        
        /// <remarks/>
        wall,
        
        /// <remarks/>
        proximity,
        
        /// <remarks/>
        nondestructive,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum bridgeProjectType {
        
        /// <remarks/>
        @new,
        
        /// <remarks/>
        existing,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum angularType {
        
        /// <remarks/>
        radians,
        
        /// <remarks/>
        grads,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("decimal degrees")]
        decimaldegrees,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("decimal dd.mm.ss")]
        decimalddmmss,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum clockwise {
        
        /// <remarks/>
        cw,
        
        /// <remarks/>
        ccw,
    }
}
