/*
 * Maps a named projected transformation that holds two child elements of the same hybrid 3D
 * transformation type.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemProjectedTransformation
    {
        /// <summary>
        /// With no attribute, this serializes as a child element named Hybrid3DTransformation. Item
        /// below is a second, independent element of the same type named Item, and nothing keeps
        /// the two equal.
        /// </summary>
        public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation Hybrid3DTransformation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation Item { get; set; }
    }
}
