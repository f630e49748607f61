namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public enum ItemChoiceType1 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://www.landxml.org/schema/LandXML-1.2:Chain")]
        Chain,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://www.landxml.org/schema/LandXML-1.2:PntList2D")]
        PntList2D,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://www.landxml.org/schema/LandXML-1.2:PntList3D")]
        PntList3D,
    }
}
