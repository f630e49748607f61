using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
public enum ditchBottomShape {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("true-V")]
    trueV,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("rounded-V")]
    roundedV,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("rounded-trapezoidal")]
    roundedtrapezoidal,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("flat-trapezoidal")]
    flattrapezoidal,
}
