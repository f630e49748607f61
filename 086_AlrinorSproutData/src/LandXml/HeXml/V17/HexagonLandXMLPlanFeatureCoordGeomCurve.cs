/*
 * Binds a plan feature curve as Start, Mid and End points held in Items, with ItemsElementName
 * naming each one.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class HexagonLandXMLPlanFeatureCoordGeomCurve
    {
        /// <summary>
        /// The order of these attributes doesn't matter, because the written sequence follows the
        /// order of Items.
        /// </summary>
        [XmlElement("End", typeof(PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        [XmlElement("Mid", typeof(PointType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("Start", typeof(PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        public PointType[] Items { get; set; }

        /// <summary>
        /// Holds one ItemsChoiceType1 value per entry of Items, at the same index.
        /// </summary>
        [XmlIgnore]
        [XmlElement("ItemsElementName")]
        public ItemsChoiceType1[] ItemsElementName { get; set; }

        [XmlAttribute]
        public string oID { get; set; }
    }
}
