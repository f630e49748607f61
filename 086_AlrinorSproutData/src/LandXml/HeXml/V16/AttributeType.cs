/*
 * Maps a HeXML 1.6 attribute: four string XML attributes and one optional Text child, whose
 * element choice is recorded in Item1.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// IsNullable true means that, as a root, a null instance is written as an element marked
    /// xsi:nil.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    public class AttributeType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        /// <summary>
        /// Item is written as a Text element only when Item1 names that choice. XmlSerializer reads
        /// Item1 to pick the element name and sets it on read, so the two must be kept in step.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Text", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item1")]
        public object Item { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType1 Item1 { get; set; }
    }
}
