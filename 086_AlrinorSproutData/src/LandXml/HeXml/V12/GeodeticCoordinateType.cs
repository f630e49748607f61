/*
 * Stores a geodetic coordinate's lat and hghtE as optional double attributes. The partial
 * declarations of this class add long, hghtO and the Has flags.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public partial class GeodeticCoordinateType
    {
        /// <summary>
        /// lat is written only when latSpecified is true, and XmlSerializer sets latSpecified when
        /// it reads a lat attribute. Otherwise lat stays 0. XmlIgnore keeps the flag from being
        /// serialized itself.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lat { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtE { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghtESpecified { get; set; }
    }
}
