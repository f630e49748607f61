/*
 * Binds a best-fit curve element whose single child is a LandXML 1.2 Chain, PntList2D or
 * PntList3D, plus an oID attribute.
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
    public class HexagonLandXMLParcelCoordGeomBestFitCurve
    {
        /// <summary>
        /// PntList2D and PntList3D both hold a string, so the type alone can't choose the element
        /// name; ItemElementName does. For example, a string Item with ItemElementName set to
        /// PntList3D is written as a PntList3D element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PntList3D", typeof(string), Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        [System.Xml.Serialization.XmlElementAttribute("Chain", typeof(Alrinor.Sprout.Data.LandXml.V12.Chain), Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        [System.Xml.Serialization.XmlElementAttribute("PntList2D", typeof(string), Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item { get; set; }

        /// <summary>
        /// XmlIgnore keeps this value out of the XML itself. The serializer sets it when reading
        /// and uses it when writing, so it must match Item's type. Left unset, it is Chain, the
        /// first ItemChoiceType2 member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType2 ItemElementName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID { get; set; }
    }
}
