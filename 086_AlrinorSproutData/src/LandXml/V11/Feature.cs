/*
 * Maps a feature as a set of Property children, nested features and four string attributes.
 * Features can contain features, since Feature1 reads child Feature elements into this same class.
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
    public class Feature
    {
        [XmlElement("Property")]
        public Property[] Property { get; set; }

        /// <summary>
        /// C# forbids a member sharing its class's name, so the property is Feature1 while the XML
        /// element stays Feature.
        /// </summary>
        [XmlElement("Feature")]
        public Feature[] Feature1 { get; set; }

        [XmlAttribute()]
        public string name { get; set; }

        [XmlAttribute()]
        public string code { get; set; }

        private string typeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        private string classField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
    }
}
