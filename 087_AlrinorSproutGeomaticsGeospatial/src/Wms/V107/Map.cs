/*
 * Maps the WMS 1.0.7 Map request: a Format wrapper listing the offered image formats and the
 * DCPType entries through which the request is reached.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V107
{
    /// <summary>
    /// The map request of a WMS 1.0.7 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Map
    {
        /// <summary>
        /// GIF, JPEG and PNG each map to their own type, so the runtime types of the array's
        /// entries show which formats are offered.
        /// </summary>
        [XmlArray("Format")]
        [XmlArrayItem("GIF", typeof(GIF), IsNullable = false)]
        [XmlArrayItem("JPEG", typeof(JPEG), IsNullable = false)]
        [XmlArrayItem("PNG", typeof(PNG), IsNullable = false)]
        public object[] Format { get; set; }

        /// <summary>
        /// DCPType children repeat directly under Map, with no wrapper element.
        /// </summary>
        [XmlElement("DCPType")]
        public DCPType[] DCPType { get; set; }
    }
}
