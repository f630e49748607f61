/*
 * Lists allowed real values under two element names, realList and realListValue, both holding the
 * same item class.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    public class CodeAttributesTypeRealRealChoiceList
    {
        /// <summary>
        /// Each array is flattened into repeated sibling elements, and the two arrays are filled
        /// independently on read.
        /// </summary>
        [XmlElement("realList")]
        public CodeAttributesTypeRealRealChoiceListRealList[] realList { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("realListValue")]
        public CodeAttributesTypeRealRealChoiceListRealList[] realListValue { get; set; }
    }
}
