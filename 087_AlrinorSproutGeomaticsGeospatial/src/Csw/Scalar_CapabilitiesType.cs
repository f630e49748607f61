using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The scalar filter capabilities (filter 1.1); only whether logical operators are offered is kept.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class Scalar_CapabilitiesType
    {
        [XmlIgnore]
        public bool LogicalOperators { get; set; }
    }
}
