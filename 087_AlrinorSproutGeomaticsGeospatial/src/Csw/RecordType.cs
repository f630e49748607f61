/*
 * Adds the dct:abstract, dct:references and dc:URI elements to the Dublin Core record, and reads
 * them into their own arrays rather than the inherited Items.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A full catalogue record.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/cat/csw/2.0.2")]
    public class RecordType : DCMIRecordType
    {
        /// <summary>
        /// Read from the terms namespace, unlike the elements namespace used by the inherited
        /// Items.
        /// </summary>
        [XmlElement("abstract", Namespace = "http://purl.org/dc/terms/")]
        public SimpleLiteral[] Abstract { get; set; }

        [XmlElement("references", Namespace = "http://purl.org/dc/terms/")]
        public References[] References { get; set; }

        /// <summary>
        /// Each dc:URI element becomes one entry, and the entry keeps its protocol, name and
        /// description attributes.
        /// </summary>
        [XmlElement("URI", Namespace = "http://purl.org/dc/elements/1.1/")]
        public URI[] URI { get; set; }
    }
}
