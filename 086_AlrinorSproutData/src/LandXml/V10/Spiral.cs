/*
 * Maps a LandXML 1.0 Spiral element's attributes for XmlSerializer. Only staStart is optional,
 * gated by staStartSpecified. The other attributes are always written, so unset values appear as
 * 0, cw and biquadratic, the first members of their enums.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Spiral
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radiusEnd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radiusStart { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public clockwise rot { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public spiralType spiType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart { get; set; }

        /// <summary>
        /// Set to true to write staStart. Reading sets it when the attribute is present, which
        /// separates a real 0 from a missing value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified { get; set; }
    }
}
