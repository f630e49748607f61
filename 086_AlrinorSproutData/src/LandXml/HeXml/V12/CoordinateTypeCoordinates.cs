/*
 * Groups a coordinate's WGS84 and local blocks as child elements, plus attributes that record the
 * original datum and height kind.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public partial class CoordinateTypeCoordinates
    {
        /// <summary>
        /// A null WGS84 or Local block is left out when writing, and it stays null when the element
        /// is absent on reading.
        /// </summary>
        public CoordinateTypeCoordinatesWGS84 WGS84 { get; set; }

        public CoordinateTypeCoordinatesLocal Local { get; set; }

        /// <summary>
        /// Enum attributes without a Specified flag are always written, so an unset
        /// originalGeodeticDatumKind comes out as WGS84, its first member.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind originalGeodeticDatumKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType originalHeightKind { get; set; }
    }
}
