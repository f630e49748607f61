/*
 * Models a surface as a name, a varName attribute and an ordered mix of Definition, SourceData and
 * Watersheds children.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public class Surface
    {
        /// <summary>
        /// The three child kinds share one array in document order, and each item's runtime type
        /// selects its element name when written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Definition", typeof(Definition))]
        [System.Xml.Serialization.XmlElementAttribute("SourceData", typeof(SourceData))]
        [System.Xml.Serialization.XmlElementAttribute("Watersheds", typeof(Watersheds))]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        /// <summary>
        /// ItemsSpecified and nameSpecified are XmlSerializer Specified flags for Items and name. A
        /// caller that fills those members but leaves the flags false risks them being left out of
        /// the output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nameSpecified { get; set; }

        /// <summary>
        /// varName, unlike name, has no Specified flag, so it is written whenever it is non-null.
        /// </summary>
        private string varNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string varName {
            get {
                return this.varNameField;
            }
            set {
                this.varNameField = value;
            }
        }
    }
}
