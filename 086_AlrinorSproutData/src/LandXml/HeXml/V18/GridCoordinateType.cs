/*
 * Holds a grid position as e and n plus height attributes. Each double is paired with a Specified
 * flag that controls writing and records presence on read.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GridCoordinateType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double e { get; set; }

        /// <summary>
        /// Reading e sets this flag true. A file without e leaves e at 0 and this flag false, which
        /// is how a 0 and an absent value are told apart.
        /// </summary>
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
        /// This flag pairs with hghthE, not hghtE; the two names differ by one letter and are
        /// separate attributes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghthESpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghthE { get; set; }
    }
}
