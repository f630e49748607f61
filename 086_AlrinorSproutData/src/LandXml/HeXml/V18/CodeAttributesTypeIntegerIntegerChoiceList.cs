/*
 * Holds the allowed values of an integer code attribute as repeated integerList elements.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [Serializable]
    public class CodeAttributesTypeIntegerIntegerChoiceList
    {
        /// <summary>
        /// The array is flattened: each entry is its own integerList element with no wrapper, and a
        /// null array writes none.
        /// </summary>
        [XmlElement("integerList")]
        public CodeAttributesTypeIntegerIntegerChoiceListIntegerList[] integerList { get; set; }
    }
}
