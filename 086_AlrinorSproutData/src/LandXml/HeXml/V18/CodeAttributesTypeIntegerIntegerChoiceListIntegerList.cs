/*
 * Holds one allowed integer choice, whose value attribute and text content are read separately.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [Serializable]
    [DesignerCategory("code")]
    public class CodeAttributesTypeIntegerIntegerChoiceListIntegerList
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }

        /// <summary>
        /// XmlText binds the element's character content, so &lt;integerList
        /// value="1"&gt;one&lt;/integerList&gt; gives value "1" and Text "one".
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text { get; set; }
    }
}
