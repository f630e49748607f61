/*
 * Stores one labelled property as four string attributes: label, value, isPrimary and name.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public class Property
    {
        [XmlAttribute()]
        public string label { get; set; }

        /// <summary>
        /// value is kept as raw text, so no numeric or boolean conversion happens on read.
        /// </summary>
        [XmlAttribute()]
        public string value { get; set; }

        /// <summary>
        /// isPrimary is a string rather than a bool, so any spelling in the XML is kept verbatim
        /// and never rejected as an invalid boolean.
        /// </summary>
        private string isPrimaryField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string isPrimary {
            get {
                return this.isPrimaryField;
            }
            set {
                this.isPrimaryField = value;
            }
        }

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
