/*
 * Maps GPS solution frequencies to their LandXML text. Members marked with XmlEnum use the spaced
 * form, so L2Squared is read and written as "L2 Squared", while L1 and L2 use their member names.
 * Unknown is the zero value, so an unset property of this type serializes as Unknown.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public enum GPSSolutionFrequencyEnum
    {
        /// <remarks/>
        Unknown,
        /// <remarks/>
        L1,
        /// <remarks/>
        L2,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("L2 Squared")]
        L2Squared,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Wide Lane")]
        WideLane,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Narrow Lane")]
        NarrowLane,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Iono Free")]
        IonoFree,
    }
}
