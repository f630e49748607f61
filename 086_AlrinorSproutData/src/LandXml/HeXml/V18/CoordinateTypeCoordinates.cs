/*
 * Holds a point's coordinates as optional WGS84 and Local child elements. Attributes give the
 * coordinate system, datum and height kinds in both original-prefixed and plain forms.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CoordinateTypeCoordinates
    {
        /// <summary>
        /// A null value omits the element, and WGS84 and Local may both be present, since nothing
        /// here makes them exclusive.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CoordinateTypeCoordinatesWGS84 WGS84 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public CoordinateTypeCoordinatesLocal Local { get; set; }

        /// <summary>
        /// Attributes need simple types, and none of these has a Specified flag, so each is written
        /// every time, at its default when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind originalCoordSysKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind originalGeodeticDatumKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType originalHeightKind { get; set; }
        /// <summary>
        /// This double has no Specified flag, so it is always written, and reads as 0 when unset or
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double timeStamp { get; set; }

        /// <summary>
        /// This is a separate attribute from originalGeodeticDatumKind above, read and written
        /// independently.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind originalGeodeticDatum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind coordinateSystemKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind geodeticDatum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKind { get; set; }
    }
}
