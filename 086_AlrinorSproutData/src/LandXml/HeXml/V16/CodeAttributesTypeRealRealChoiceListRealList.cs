/*
 * Holds one real choice list entry as two double attributes, real and value.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [DesignerCategory("code")]
    [Serializable]
    public class CodeAttributesTypeRealRealChoiceListRealList
    {
        [XmlIgnore]
        public bool realListValueSpecified { get; set; }

        /// <summary>
        /// Neither double has a matching presence flag, so both are always written, as 0 when never
        /// set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double real { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double value { get; set; }
    }
}
