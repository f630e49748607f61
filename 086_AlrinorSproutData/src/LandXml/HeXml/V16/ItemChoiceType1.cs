/*
 * Tags an item as a Text element when a choice identifier selects among element names.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IncludeInSchema=false)]
    public enum ItemChoiceType1
    {
        /// <summary>
        /// This is the only member, so Text is also the default value.
        /// </summary>
        Text,
    }
}
