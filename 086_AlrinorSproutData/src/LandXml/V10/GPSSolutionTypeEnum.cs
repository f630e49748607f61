/*
 * Maps GPS solution types to their LandXML text. XmlEnum supplies the spaced forms, so
 * NetworkFixed is read and written as "Network Fixed", while Code, Float and Fixed use their own
 * names. Unknown comes first, so any unset property of this type serializes as Unknown.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public enum GPSSolutionTypeEnum
    {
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
