/*
 * Maps one spatial operator entry by its name attribute.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A spatial operator (filter 1.1).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class SpatialOperatorType
    {
        /// <summary>
        /// Holds the operator name, such as BBOX or Intersects, read as plain text without checks.
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }
    }
}
