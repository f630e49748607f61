/*
 * Bounds an integer code attribute with two pairs of from/to attributes, all kept as strings.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [DesignerCategory("code")]
    [Serializable]
    public class CodeAttributesTypeIntegerIntegerRange
    {
        /// <summary>
        /// These are integer-typed in the schema but stored as strings, so the bounds are not
        /// compared or checked here.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string integerRangeFrom { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string integerRangeTo { get; set; }
        /// <summary>
        /// These are plain strings under separate attribute names; each pair is read independently
        /// of the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string from { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string to { get; set; }
    }
}
