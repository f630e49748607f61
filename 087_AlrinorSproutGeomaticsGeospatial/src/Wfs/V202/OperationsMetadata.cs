/*
 * Maps the OWS 1.1 OperationsMetadata section of a WFS 2.0 document as a flat list of Operation
 * elements.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// The operations (OWS 1.1) of a WFS 2.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows/1.1")]
    public class OperationsMetadata
    {
        /// <summary>
        /// Each Operation element is a direct child, so there is no wrapper between this section
        /// and its entries.
        /// </summary>
        [XmlElement("Operation")]
        public Operation[] Operation { get; set; }
    }
}
