/*
 * Turn restrictions in LandXML 1.1. Hyphenated XML values cannot be C# names, so each restricting
 * member maps through XmlEnum to its exact text.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public enum trafficTurnRestriction
    {
        /// <summary>
        /// none has no XmlEnum, is written as none and is value 0.
        /// </summary>
        none,
        /// <summary>
        /// noleftturn is read from, and written as, no-left-turn.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("no-left-turn")]
        noleftturn,
        [System.Xml.Serialization.XmlEnumAttribute("no-right-turn")]
        norightturn,
        [System.Xml.Serialization.XmlEnumAttribute("no-U-turn ")]
        noUturn,
        [System.Xml.Serialization.XmlEnumAttribute("no-turn ")]
        noturn,
    }
}
