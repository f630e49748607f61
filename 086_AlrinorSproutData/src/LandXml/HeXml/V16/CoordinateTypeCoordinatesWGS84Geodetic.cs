/*
 * Represents the geodetic part of a WGS84 position, taking latitude, longitude and height
 * attributes from GeodeticCoordinateType and declaring hghthE with its flag in this class.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=false)]
    public class CoordinateTypeCoordinatesWGS84Geodetic : GeodeticCoordinateType
    {
        /// <summary>
        /// When false, the hghthE attribute is left out on write.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghthESpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghthE { get; set; }
    }
}
