/*
 * Parcel element in the HeXML 1.7 namespace. Geometry, area code and attribute data are child
 * elements, display styling is held in string attributes, and image references come either wrapped
 * under OnboardImages or as loose DocFileRef children. Most styling attributes are gated by a
 * Specified flag, while fillColor, name and oID are written whenever non-null.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLParcel
    {
        [System.Xml.Serialization.XmlElementAttribute()]
        public HexagonLandXMLParcelAreaCode AreaCode { get; set; }

        /// <summary>
        /// Written as an OnboardImages wrapper element holding DocFileRef items in the LandXML 1.2
        /// namespace. Because IsNullable is false, null items are not emitted as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public HexagonLandXMLParcelCoordGeom CoordGeom { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderColor { get; set; }

        /// <summary>
        /// Like the other Specified flags here, it is never written itself. The string it pairs
        /// with is written only while the flag is true, even when set, and reading sets the flag
        /// when the attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaBorderColorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderStyle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaBorderStyleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderWidth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaBorderWidthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingColor { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaShadingColorSpecified { get; set; }

        /// <summary>
        /// Same type as AreaCode, but read from and written to an element named Attributes; Item
        /// likewise mirrors CoordGeom under the element name Item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public HexagonLandXMLParcelAreaCode Attributes { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fillColor { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public HexagonLandXMLParcelCoordGeom Item { get; set; }

        /// <summary>
        /// Loose DocFileRef children in the parcel's own namespace, separate from the OnboardImages
        /// list; each array entry becomes one element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaFillColor { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaShadingDistanceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingDistance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaFillColorSpecified { get; set; }

        /// <summary>
        /// Typed as object, so the runtime value's type is recorded with xsi:type and must be one
        /// the serializer can handle.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public object Source { get; set; }
    }
}
