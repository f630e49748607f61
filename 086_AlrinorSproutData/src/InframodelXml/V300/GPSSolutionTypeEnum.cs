namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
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
