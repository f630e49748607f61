/*
 * Holds one grid coordinate as XML attributes in the HeXML 1.6 namespace. Most doubles are paired
 * with an XmlIgnore bool named after them plus Specified. XmlSerializer writes such an attribute
 * only when that flag is true, and sets the flag when it reads the attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// Because IsNullable is true, a null root object is written as an element marked xsi:nil
    /// instead of being rejected.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GridCoordinateType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double e { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double n { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtE { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghtESpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghthO { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghthOSpecified { get; set; }

        /// <summary>
        /// This flag pairs with z by name, not by its position above it. Setting z alone leaves the
        /// attribute out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool z3Specified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool z0Specified { get; set; }

        /// <summary>
        /// GeoidUndulation and ElevMSL have no Specified flag, so both attributes are always
        /// written, with 0 when they are never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GeoidUndulation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ElevMSL { get; set; }
    }
}
