/*
 * Root mapping for a WMS 1.3.0 WMS_Capabilities document. Unlike the WMT_MS_Capabilities roots, it
 * is bound to the wms namespace.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    /// <summary>
    /// The capabilities document of a WMS 1.3.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    [XmlRoot("WMS_Capabilities", Namespace = "http://www.opengis.net/wms", IsNullable = false)]
    public class WMS_Capabilities
    {
        [XmlElement()]
        public Service Service { get; set; }

        [XmlElement()]
        public Capability Capability { get; set; }

        /// <summary>
        /// version is kept as unparsed text.
        /// </summary>
        [XmlAttribute]
        public string version { get; set; }
    }
}
