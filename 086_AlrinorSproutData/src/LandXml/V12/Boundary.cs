/*
 * Maps a LandXML 1.2 boundary whose single point list is either 2D or 3D. Item holds the list
 * text, and ItemElementName records which element it came from and chooses the name on write.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class Boundary
    {
        /// <summary>
        /// Both choices are strings, so the type alone cannot choose the element, and the choice
        /// identifier settles it.
        /// </summary>
        [XmlElement("PntList2D", typeof(string))]
        [XmlElement("PntList3D", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }

        [XmlElement("ItemElementName")]
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }
}
