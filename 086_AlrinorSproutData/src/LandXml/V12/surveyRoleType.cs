/*
 * Roles a survey point can have. Five of them have XML text with spaces, such as to stake out, so
 * XmlEnum maps each text to a member name without spaces. measured and calculated are written as
 * they stand, and any other text makes reading throw.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public enum surveyRoleType
    {
        measured,
        [System.Xml.Serialization.XmlEnumAttribute("to stake out")]
        tostakeout,
        [System.Xml.Serialization.XmlEnumAttribute("staked out")]
        stakedout,
        calculated,
        [System.Xml.Serialization.XmlEnumAttribute("assistance point")]
        assistancepoint,
        [System.Xml.Serialization.XmlEnumAttribute("user entered point")]
        userenteredpoint,
        [System.Xml.Serialization.XmlEnumAttribute("control point")]
        controlpoint,
    }
}
