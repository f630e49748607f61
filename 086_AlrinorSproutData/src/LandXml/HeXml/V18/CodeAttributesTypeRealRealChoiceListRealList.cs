/*
 * Holds one allowed real value in a single optional double attribute.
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
    public class CodeAttributesTypeRealRealChoiceListRealList
    {
        [XmlAttribute]
        public double realListValue { get; set; }

        /// <summary>
        /// While this flag is false the value is not written; reading a realListValue attribute
        /// sets it true.
        /// </summary>
        [XmlIgnore]
        public bool realListValueSpecified { get; set; }
    }
}
