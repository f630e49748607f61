/*
 * Maps a WMS 1.3.0 style-sheet reference: a format string paired with an online resource.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    /// <summary>
    /// The style sheet of a style.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    public class StyleSheetURL
    {
        /// <summary>
        /// Format is plain text, and the address lives only in OnlineResource's href.
        /// </summary>
        [XmlElement()]
        public string Format { get; set; }

        [XmlElement()]
        public OnlineResource OnlineResource { get; set; }
    }
}
