using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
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
