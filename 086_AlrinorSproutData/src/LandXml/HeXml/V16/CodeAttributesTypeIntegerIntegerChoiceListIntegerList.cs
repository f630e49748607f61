/*
 * Pairs an integer entry of a choice list with a value, both kept as attribute strings.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [Serializable]
    [DesignerCategory("code")]
    public class CodeAttributesTypeIntegerIntegerChoiceListIntegerList
    {
        /// <summary>
        /// Neither string is parsed here, and a null one is simply left out when written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string integer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }
}
