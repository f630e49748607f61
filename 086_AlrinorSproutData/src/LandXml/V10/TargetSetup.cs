/*
 * Maps a LandXML 1.0 TargetSetup element: an id plus an optional targetHeight and prismConstant,
 * each written only when its Specified flag is true.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TargetSetup
    {
        /// <summary>
        /// Mapped to the schema ID type, so the value is an XML name meant to be unique in the
        /// document; a null id is left out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight { get; set; }

        /// <summary>
        /// Reading sets this when targetHeight is present, so a 0 from the file can be told apart
        /// from no value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismConstant { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismConstantSpecified { get; set; }
    }
}
