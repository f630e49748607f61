/*
 * Carries one named attribute entry as XML attributes plus an untyped child element, for
 * XmlSerializer in the HeXML 1.8 namespace.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    public class AttributeType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id { get; set; }

        /// <summary>
        /// The id attribute is written only when this flag is true, and reading sets the flag true
        /// when id is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified { get; set; }
        /// <summary>
        /// Because Item is typed as object, a written value carries xsi:type, and a runtime type
        /// the serializer was not told about makes writing fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public object Item { get; set; }

        /// <summary>
        /// Neither order nor mandatory has a Specified companion, so both are always written, as 0
        /// and false when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int order { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mandatory { get; set; }
    }
}
