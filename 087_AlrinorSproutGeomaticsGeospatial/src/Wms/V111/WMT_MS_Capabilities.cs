/*
 * Root mapping for a WMS 1.1.1 WMT_MS_Capabilities document with no namespace. It holds the
 * Service and Capability sections.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    /// <summary>
    /// The capabilities document of a WMS 1.1.1 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlRoot("WMT_MS_Capabilities", IsNullable = false)]
    public class WMT_MS_Capabilities
    {
        [XmlElement()]
        public Service Service { get; set; }

        [XmlElement()]
        public Capability Capability { get; set; }

        /// <summary>
        /// Other WMS roots shown here use the same element name, so only this version text
        /// distinguishes them.
        /// </summary>
        [XmlAttribute]
        public string version { get; set; }
    }
}
