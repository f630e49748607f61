/*
 * Holds a local coordinate as optional Cartesian, Geodetic and Grid child elements. Any of them
 * may be null and is then omitted.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [DesignerCategory("code")]
    public class CoordinateTypeCoordinatesLocal
    {
        /// <summary>
        /// AnonymousType marks this class as the inline type of the Local element, not a named
        /// schema type.
        /// </summary>
        public CartesianCoordinateType Cartesian { get; set; }

        public GeodeticCoordinateType Geodetic { get; set; }

        public GridCoordinateType Grid { get; set; }
    }
}
