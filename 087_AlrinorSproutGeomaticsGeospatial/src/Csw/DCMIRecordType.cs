/*
 * Maps a CSW 2.0.2 record made of repeated Dublin Core elements. Every element goes into one Items
 * array, and ItemsElementName records the element name that each entry came from, so the two
 * arrays are read together by index.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A catalogue record of Dublin Core elements.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/cat/csw/2.0.2")]
    [XmlInclude(typeof(RecordType))]
    public class DCMIRecordType : AbstractRecordType
    {
        /// <summary>
        /// Any of the fifteen Dublin Core element names becomes one SimpleLiteral here, in document
        /// order. All of them share one type, so the type alone cannot tell title from subject. For
        /// example, a record with title, subject and subject yields three Items, and their names
        /// are title, subject and subject at the same indexes of ItemsElementName.
        /// </summary>
        [XmlElement("contributor", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("coverage", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("creator", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("date", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("description", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("format", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("identifier", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("language", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("publisher", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("relation", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("rights", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("source", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("subject", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("title", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlElement("type", typeof(SimpleLiteral), Namespace = "http://purl.org/dc/elements/1.1/")]
        [XmlChoiceIdentifier("ItemsElementName")]
        public SimpleLiteral[] Items { get; set; }

        /// <summary>
        /// XmlSerializer fills this when reading. When writing, it must hold one ItemsChoiceType15
        /// name per Items entry, in the same order, and each name must match the element that the
        /// entry is written as.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType15[] ItemsElementName { get; set; }
    }
}
