/*
 * Binds a Feature element. It holds name, code, id, featType and propertyType strings, an optional
 * featureKind attribute, Property children, text content and two recursive lists of child
 * features. Nesting can go to any depth, since each child Feature can hold its own children.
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
    public class Feature
    {
        /// <summary>
        /// Property children become array entries with no wrapper element.
        /// </summary>
        [XmlElement("Property")]
        public Property[] Property { get; set; }

        /// <summary>
        /// Named Feature1 because C# forbids a member named like its enclosing class. It still
        /// reads and writes child elements named Feature.
        /// </summary>
        [XmlElement("Feature")]
        public Feature[] Feature1 { get; set; }

        [XmlAttribute()]
        public string name { get; set; }

        [XmlAttribute()]
        public string code { get; set; }

        /// <summary>
        /// Holds the element's character content, alongside its attributes and child elements.
        /// </summary>
        [XmlText]
        public string Value { get; set; }

        private Feature[] itemsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        private bool featureKindSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool featureKindSpecified {
            get {
                return this.featureKindSpecifiedField;
            }
            set {
                this.featureKindSpecifiedField = value;
            }
        }

        private FeatureKind featureKindField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FeatureKind featureKind {
            get {
                return this.featureKindField;
            }
            set {
                this.featureKindField = value;
            }
        }

        /// <summary>
        /// id and featType are plain strings: null leaves the attribute out, and nothing checks
        /// their content.
        /// </summary>
        private string idField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        private string featTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string featType {
            get {
                return this.featTypeField;
            }
            set {
                this.featTypeField = value;
            }
        }

        private string propertyTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertyType {
            get {
                return this.propertyTypeField;
            }
            set {
                this.propertyTypeField = value;
            }
        }
    }
}
