/*
 * Wraps the list of allowed integer entries.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [Serializable]
    public class CodeAttributesTypeIntegerIntegerChoiceList
    {
        /// <summary>
        /// Each repeated integerList element becomes one array item, with no container element
        /// around them; a null array writes nothing.
        /// </summary>
        [XmlElement("integerList")]
        public CodeAttributesTypeIntegerIntegerChoiceListIntegerList[] integerList { get; set; }
    }
}
