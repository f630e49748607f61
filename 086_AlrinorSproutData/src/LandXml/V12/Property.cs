/*
 * Maps a label and value pair carried as string attributes, plus a propertyAgency attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class Property
    {
        [XmlAttribute()]
        public string label { get; set; }

        [XmlAttribute()]
        public string value { get; set; }

        /// <summary>
        /// propertyAgency uses an explicit backing field but serializes exactly like the
        /// auto-properties, so it is omitted when null.
        /// </summary>
        private string propertyAgencyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertyAgency {
            get {
                return this.propertyAgencyField;
            }
            set {
                this.propertyAgencyField = value;
            }
        }
    }
}
