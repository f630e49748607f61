/*
 * Binds an F element: its text content plus an optional content attribute, both kept as plain
 * strings. Faces collects these as repeated children.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class F
    {
        /// <summary>
        /// Holds the element's text unparsed. A null value writes an element with no text.
        /// </summary>
        [XmlText]
        public string Text { get; set; }

        private string contentField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }
}
