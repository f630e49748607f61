/*
 * Maps the ows:DCP element of a WFS 1.1.0 operation.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    /// <summary>
    /// The distributed computing platform of an operation.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows")]
    public class DCP
    {
        /// <summary>
        /// The single HTTP child goes into Item, which stays null when that child is absent.
        /// </summary>
        [XmlElement("HTTP")]
        public HTTP Item { get; set; }
    }
}
