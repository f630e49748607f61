/*
 * Maps any WMS 1.3.0 request entry: its offered formats and the DCPType entries through which it
 * is reached.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    /// <summary>
    /// A request a WMS 1.3.0 server offers.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wms")]
    public class OperationType
    {
        /// <summary>
        /// Format and DCPType children both repeat directly under the operation, with no wrapper
        /// elements.
        /// </summary>
        [XmlElement("Format")]
        public string[] Format { get; set; }

        [XmlElement("DCPType")]
        public DCPType[] DCPType { get; set; }
    }
}
