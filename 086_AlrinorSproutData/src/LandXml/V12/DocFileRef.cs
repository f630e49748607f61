/*
 * Binds a DocFileRef element: a set of optional string attributes describing a referenced file,
 * plus the element's own text in Value. A null string attribute is simply not written, so no
 * Specified flags are needed.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    [DesignerCategory("code")]
    public class DocFileRef
    {
        [XmlAttribute]
        public string name { get; set; }

        /// <summary>
        /// The schema type is anyURI, but the value is held as a plain string with no parsing.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string location { get; set; }

        [XmlAttribute]
        public string fileType { get; set; }

        [XmlAttribute]
        public string fileFormat { get; set; }

        [XmlAttribute]
        public string desc { get; set; }

        [XmlAttribute]
        public string content { get; set; }

        [XmlAttribute]
        public string filename { get; set; }

        [XmlAttribute]
        public string format { get; set; }

        [XmlAttribute]
        public string coordinateSystemFile { get; set; }

        /// <summary>
        /// Holds the element's text content, which sits on the same element as all the attributes.
        /// </summary>
        [XmlText]
        public string Value { get; set; }

        [XmlAttribute]
        public string qualName { get; set; }

        [XmlAttribute("fileId")]
        public string fileId { get; set; }
    }
}
