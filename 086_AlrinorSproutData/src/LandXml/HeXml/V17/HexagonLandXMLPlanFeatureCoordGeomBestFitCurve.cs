/*
 * Binds a plan feature's best-fit curve: one LandXML 1.2 Chain, PntList2D or PntList3D child and
 * an oID attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    [DesignerCategory("code")]
    public class HexagonLandXMLPlanFeatureCoordGeomBestFitCurve
    {
        /// <summary>
        /// Reading stores either a Chain object or the raw point-list text as a string. Which list
        /// the text came from is known only through ItemElementName.
        /// </summary>
        [XmlElement("Chain", typeof(Chain), Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        [XmlElement("PntList3D", typeof(string), Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        [XmlElement("PntList2D", typeof(string), Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }

        /// <summary>
        /// This uses ItemChoiceType1, not the ItemChoiceType2 of the parcel variant. Left unset, it
        /// is Chain.
        /// </summary>
        [XmlElement()]
        [XmlIgnore]
        public ItemChoiceType1 ItemElementName { get; set; }

        [XmlAttribute]
        public string oID { get; set; }
    }
}
