/*
 * Reads every ows Operation child straight into an array in document order; XmlElement on the
 * array means no wrapper element surrounds them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    /// <summary>
    /// The operations (OWS 1.0) of a WFS 1.1.3 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows")]
    public class OperationsMetadata
    {
        [XmlElement("Operation")]
        public Operation[] Operation { get; set; }
    }
}
