/*
 * Describes the code given to a HeXML 1.2 point: the code text, its description, information and
 * group, optional linework, and a list of attribute elements.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLPointPointCode
    {
        /// <summary>
        /// Each AttributeType is written as a repeated Attribute element directly under the point
        /// code, with no wrapper. A null or empty array writes no elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Attribute")]
        public AttributeType[] Attribute { get; set; }

        /// <summary>
        /// code, codeDesc, codeInformation and codeGroup are optional text attributes. A null value
        /// leaves each one out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDesc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeInformation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroup { get; set; }

        /// <summary>
        /// Only meaningful when codeLineworkSpecified is true. Otherwise it sits at the enum's
        /// value 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CodeLineworkType codeLinework { get; set; }

        /// <summary>
        /// Ties the presence of the codeLinework attribute to this flag. The serializer sets it on
        /// read and checks it on write.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeLineworkSpecified { get; set; }
    }
}
