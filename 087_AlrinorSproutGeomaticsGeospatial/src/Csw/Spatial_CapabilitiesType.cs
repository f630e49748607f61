/*
 * Maps the spatial filter capabilities of a filter 1.1 document.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The spatial filter capabilities (filter 1.1).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class Spatial_CapabilitiesType
    {
        /// <summary>
        /// Read from a SpatialOperators wrapper element whose SpatialOperator children become the
        /// entries; the wrapper name comes from the property name.
        /// </summary>
        [XmlArrayItem("SpatialOperator", IsNullable = false)]
        public SpatialOperatorType[] SpatialOperators { get; set; }
    }
}
