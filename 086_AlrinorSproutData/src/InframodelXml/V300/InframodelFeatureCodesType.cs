namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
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
        IM_roadsign,
        
        /// <remarks/>
        IM_planfeature,
        
        /// <remarks/>
        IM_proprietary,
    }
}
