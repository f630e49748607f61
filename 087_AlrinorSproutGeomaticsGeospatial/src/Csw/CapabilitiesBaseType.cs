/*
 * Maps the service identification, the operations metadata and the version attribute of an OWS 1.0
 * capabilities document for XmlSerializer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The sections of an OWS 1.0 capabilities document that are read.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows")]
    public class CapabilitiesBaseType
    {
        /// <summary>
        /// Stays null when the document has no ows:ServiceIdentification element.
        /// </summary>
        [XmlElement(Namespace = "http://www.opengis.net/ows")]
        public ServiceIdentification ServiceIdentification { get; set; }

        [XmlElement(Namespace = "http://www.opengis.net/ows")]
        public OperationsMetadata OperationsMetadata { get; set; }

        /// <summary>
        /// Read from the version attribute and kept as text.
        /// </summary>
        [XmlAttribute]
        public string version { get; set; }
    }
}
