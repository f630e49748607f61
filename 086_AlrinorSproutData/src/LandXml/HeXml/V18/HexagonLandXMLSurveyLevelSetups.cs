/*
 * Maps a record of levelling setups in HeXML 1.8: an ordered mix of LandXML Start and End points
 * and LevelSetup entries, with attributes for the levelling method, the two staffs, and the
 * running height and distance totals.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [DesignerCategory("code")]
    public class HexagonLandXMLSurveyLevelSetups
    {
        /// <summary>
        /// Start and End both map to PointType, so the type alone cannot tell them apart.
        /// ItemsElementName must therefore hold one entry per item at the same index, naming the
        /// element that item is written as.
        /// </summary>
        [XmlElement("End", typeof(PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        [XmlElement("Start", typeof(PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        [XmlElement("LevelSetup", typeof(HexagonLandXMLSurveyLevelSetupsLevelSetup))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }

        [XmlAttribute]
        public string uniqueID { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public DateTime timeStamp { get; set; }

        [XmlIgnore]
        public bool timeStampSpecified { get; set; }

        [XmlAttribute]
        public LevelMethodType levelMethod { get; set; }

        [XmlAttribute]
        public string staff1 { get; set; }

        [XmlAttribute]
        public string staff2 { get; set; }

        /// <summary>
        /// Each double here is written only when its Specified flag is true, so a total left at 0
        /// with its flag false is omitted rather than written as 0.
        /// </summary>
        [XmlAttribute]
        public double dHeightTotal { get; set; }

        [XmlIgnore]
        public bool dHeightTotalSpecified { get; set; }

        [XmlAttribute]
        public double distanceBalance { get; set; }

        [XmlIgnore]
        public bool distanceBalanceSpecified { get; set; }

        [XmlAttribute]
        public double distanceTotal { get; set; }

        [XmlIgnore]
        public bool distanceTotalSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serverStartTime { get; set; }
    }
}
