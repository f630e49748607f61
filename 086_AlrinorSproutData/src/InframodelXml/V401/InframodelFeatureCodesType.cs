using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
public enum InframodelFeatureCodesType {
    
    /// <remarks/>
    IM_codings,
    
    /// <remarks/>
    IM_coding,
    
    /// <remarks/>
    IM_kmPostCoords,
    
    /// <remarks/>
    IM_switch,
    
    /// <remarks/>
    IM_plan,
    
    /// <remarks/>
    IM_stringlineLayers,
    
    /// <remarks/>
    IM_stringlineLayer,
    
    /// <remarks/>
    IM_crossSect,
    
    /// <remarks/>
    IM_struct,
    
    /// <remarks/>
    IM_pipe,
    
    /// <remarks/>
    IM_planfeature,
    
    /// <remarks/>
    IM_metadata,
    
    /// <remarks/>
    IM_referencePoint,
    
    /// <remarks/>
    IM_proprietary,
    
    /// <remarks/>
    IM_cgpoints,
    
    /// <remarks/>
    IM_survey,
    
    /// <remarks/>
    IM_surface,
    
    /// <remarks/>
    IM_structLayer,
    
    /// <remarks/>
    IM_soilLayer,
    
    /// <remarks/>
    IM_footing,
    
    /// <remarks/>
    IM_fence,
    
    /// <remarks/>
    IM_railing,
    
    /// <remarks/>
    IM_cable,
}
