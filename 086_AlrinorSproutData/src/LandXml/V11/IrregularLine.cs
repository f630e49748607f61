/*
 * Maps an irregular line with optional start and end points, a point list kept as one raw string,
 * and an optional starting station.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [DesignerCategory("code")]
    [Serializable]
    public class IrregularLine
    {
        [XmlElement()]
        public PointType Start { get; set; }

        [XmlElement()]
        public PointType End { get; set; }

        /// <summary>
        /// Item may come from either PntList3D or PntList2D; ItemElementName records which one was
        /// read and chooses the element name on write, so set both together.
        /// </summary>
        [XmlElement("PntList3D")]
        [XmlElement("PntList2D")]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        [XmlIgnore]
        [XmlElement()]
        public ItemChoiceType ItemElementName { get; set; }

        /// <summary>
        /// staStart is written only when staStartSpecified is true.
        /// </summary>
        [XmlAttribute]
        public double staStart { get; set; }

        [XmlIgnore]
        public bool staStartSpecified { get; set; }
    }
}
