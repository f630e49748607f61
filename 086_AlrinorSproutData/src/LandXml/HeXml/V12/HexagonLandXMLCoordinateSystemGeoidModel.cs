/*
 * Holds a geoid model entry of a HeXML 1.2 coordinate system for XmlSerializer: a LandXML document
 * reference as a child element, plus the name, geodetic datum kind and coordinate system kind as
 * attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemGeoidModel
    {
        /// <summary>
        /// Qualified with the LandXML 1.2 namespace while the enclosing type uses HeXML, so reading
        /// depends on the element's namespace matching.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKindType geodeticDatumKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateKindType coordinateSystemKind { get; set; }
    }
}
