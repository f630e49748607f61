/*
 * Lists allowed text values under two element names, textList and textListValue, which share one
 * item class.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    public class CodeAttributesTypeTextTextChoiceList
    {
        /// <summary>
        /// Each array is flattened into repeated elements: a null array writes nothing, and each
        /// element name fills only its own array.
        /// </summary>
        [XmlElement("textList")]
        public CodeAttributesTypeTextTextChoiceListTextList[] textList { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("textListValue")]
        public CodeAttributesTypeTextTextChoiceListTextList[] textListValue { get; set; }
    }
}
