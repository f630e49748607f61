/*
 * Maps an OWS metadata reference whose data sits wholly in attributes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A reference to metadata (OWS 1.0).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows")]
    public class MetadataType
    {
        /// <summary>
        /// Must be the href attribute in the xlink namespace; an unqualified href is not read into
        /// it.
        /// </summary>
        [XmlAttribute(Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href { get; set; }

        /// <summary>
        /// about is read without a namespace, unlike href.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string about { get; set; }
    }
}
