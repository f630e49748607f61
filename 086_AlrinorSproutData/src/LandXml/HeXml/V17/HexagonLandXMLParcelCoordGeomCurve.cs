/*
 * Binds a curve element as a sequence of LandXML PointType children named Start, Mid or End. A
 * parallel array records which name each point had.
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
    public class HexagonLandXMLParcelCoordGeomCurve
    {
        /// <summary>
        /// Start and End are qualified with the LandXML 1.2 namespace, while Mid has no namespace
        /// of its own and takes the class's HeXML 1.7 namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("End", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        [System.Xml.Serialization.XmlElementAttribute("Mid", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType))]
        [System.Xml.Serialization.XmlElementAttribute("Start", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public Alrinor.Sprout.Data.LandXml.V12.PointType[] Items { get; set; }

        /// <summary>
        /// Entry i names the element for Items[i]. For example, three points with {Start, Mid, End}
        /// are written as Start, Mid, End in that order. XmlIgnore keeps the array itself out of
        /// the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType2[] ItemsElementName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID { get; set; }
    }
}
