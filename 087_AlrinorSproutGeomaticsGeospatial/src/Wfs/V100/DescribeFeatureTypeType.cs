/*
 * Maps the DescribeFeatureType entry in the request list of a WFS 1.0.0 capabilities document.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    /// <summary>
    /// The DescribeFeatureType request of a WFS 1.0.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs")]
    public class DescribeFeatureTypeType
    {
        /// <summary>
        /// Holds one entry per repeated DCPType element, and stays null when there are none.
        /// </summary>
        [XmlElement("DCPType")]
        public DCPTypeType[] DCPType { get; set; }
    }
}
