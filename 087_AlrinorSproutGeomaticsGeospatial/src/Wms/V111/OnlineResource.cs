/*
 * Maps a WMS 1.1.1 online resource to its single xlink:href attribute, kept as a string.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    /// <summary>
    /// An online address (xlink:href).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class OnlineResource
    {
        /// <summary>
        /// Only an href attribute in the xlink namespace matches; a bare href is not read.
        /// </summary>
        [XmlAttribute(Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href { get; set; }
    }
}
