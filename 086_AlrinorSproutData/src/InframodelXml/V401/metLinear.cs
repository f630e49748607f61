using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
public enum metLinear {
    
    /// <remarks/>
    millimeter,
    
    /// <remarks/>
    centimeter,
    
    /// <remarks/>
    meter,
    
    /// <remarks/>
    kilometer,
}
