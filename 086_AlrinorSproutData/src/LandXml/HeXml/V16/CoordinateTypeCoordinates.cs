/*
 * Holds a point's coordinates as optional WGS84 and Local child elements, plus attributes
 * describing the original coordinate system, datum and height kinds and the original CRS name.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CoordinateTypeCoordinates
    {
        /// <summary>
        /// A null WGS84 or Local writes no element, so either, both or neither may appear.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CoordinateTypeCoordinatesWGS84 WGS84 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public CoordinateTypeCoordinatesLocal Local { get; set; }

        /// <summary>
        /// The enum attributes have no presence flags, so all of them are always written; an unset
        /// originalCoordSysKind or coordSys writes Cartesian, which is CoordSysKind's member zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind originalCoordSysKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind originalGeodeticDatumKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType originalHeightKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKindType Datum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType originalVerticalDatumKind { get; set; }

        /// <summary>
        /// A null CRS name is left out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string originalCRSName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind coordSys { get; set; }
    }
}
