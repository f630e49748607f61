/*
 * Maps the WGS84 coordinate block to XML for XmlSerializer. It holds an optional Cartesian
 * position, geodetic positions under two element names, and one untyped extra element. Each is a
 * child element and is skipped on write when null.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class CoordinateTypeCoordinatesWGS84
    {
        [System.Xml.Serialization.XmlElementAttribute()]
        public CartesianCoordinateType Cartesian { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public CoordinateTypeCoordinatesWGS84Geodetic Geodetic { get; set; }

        /// <summary>
        /// Geod reuses the same type as Geodetic, so both element names read into identical objects
        /// and both may be present at once.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CoordinateTypeCoordinatesWGS84Geodetic Geod { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public object Item { get; set; }
    }
}
