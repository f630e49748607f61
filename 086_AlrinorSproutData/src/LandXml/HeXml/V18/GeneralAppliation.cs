namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public enum GenAppValueTypes {
        
        /// <remarks/>
        Text,
        
        /// <remarks/>
        Real,
        
        /// <remarks/>
        Integer,
        
        /// <remarks/>
        Boolean,
        
        /// <remarks/>
        Reference,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public enum GenAppPhysicalQuantityTypes {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Length,
        
        /// <remarks/>
        Mass,
        
        /// <remarks/>
        Time,
        
        /// <remarks/>
        ModJulDate,
        
        /// <remarks/>
        Temperature,
        
        /// <remarks/>
        Area,
        
        /// <remarks/>
        Volume,
        
        /// <remarks/>
        Speed,
        
        /// <remarks/>
        Angle,
        
        /// <remarks/>
        Pressure,
        
        /// <remarks/>
        RelHumidity,
    }
}
