namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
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
}
