/*
 * Maps the WMS 1.1.1 GetFeatureInfo request: the formats it returns and the DCPType entries
 * through which it is reached.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    /// <summary>
    /// The GetFeatureInfo request of a WMS 1.1.1 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class GetFeatureInfo
    {
        /// <summary>
        /// Each Format child is one format string, with no wrapper element.
        /// </summary>
        [XmlElement("Format")]
        public string[] Format { get; set; }

        [XmlElement("DCPType")]
        public DCPType[] DCPType { get; set; }
    }
}
