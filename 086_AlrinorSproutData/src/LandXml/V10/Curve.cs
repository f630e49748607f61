/*
 * Maps a Curve element whose children and their element names are held in two parallel arrays,
 * plus rot and staStart attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class Curve
    {
        /// <summary>
        /// Four names share PointType, so ItemsElementName at the same index tells which one each
        /// entry is; both arrays must line up index by index.
        /// </summary>
        [XmlElement("Center", typeof(PointType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("Start", typeof(PointType))]
        [XmlElement("Feature", typeof(Feature))]
        [XmlElement("PI", typeof(PointType))]
        [XmlElement("End", typeof(PointType))]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }

        /// <summary>
        /// rot has no Specified flag and is always written.
        /// </summary>
        [XmlAttribute]
        public clockwise rot { get; set; }

        [XmlAttribute]
        public double staStart { get; set; }

        [XmlIgnore]
        public bool staStartSpecified { get; set; }
    }
}
