/*
 * Maps the filter-capabilities element of a WFS 2.0 capabilities document for XmlSerializer, which
 * WFS_CapabilitiesType reaches through its Filter_Capabilities property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// The filter capabilities (filter encoding 2.0) of a WFS 2.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/fes/2.0")]
    public class Filter_Capabilities
    {
        /// <summary>
        /// Each Constraint child inside the Conformance wrapper becomes one DomainType entry.
        /// IsNullable false means null entries are not written as xsi:nil elements.
        /// </summary>
        [XmlArrayItem("Constraint", Namespace = "http://www.opengis.net/fes/2.0", IsNullable = false)]
        public DomainType[] Conformance { get; set; }

        [XmlElement()]
        public Spatial_CapabilitiesType Spatial_Capabilities { get; set; }
    }
}
