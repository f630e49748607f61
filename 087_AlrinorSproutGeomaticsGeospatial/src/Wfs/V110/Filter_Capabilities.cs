/*
 * Maps the anonymous Filter_Capabilities element of the ogc namespace in a WFS 1.1.0 capabilities
 * document, so the element maps by name without a named schema type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    /// <summary>
    /// The filter capabilities (filter 1.1) of a WFS 1.1.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ogc")]
    public class Filter_Capabilities
    {
        /// <summary>
        /// Only the spatial part is mapped; XmlSerializer skips other child elements when reading.
        /// </summary>
        [XmlElement()]
        public Spatial_CapabilitiesType Spatial_Capabilities { get; set; }
    }
}
