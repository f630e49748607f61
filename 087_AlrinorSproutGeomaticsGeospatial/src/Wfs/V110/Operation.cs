/*
 * Binds one ows Operation element, reading its name attribute and the DCP children that carry the
 * request addresses for that operation.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    /// <summary>
    /// An operation (OWS 1.0) of a WFS 1.1.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows")]
    public class Operation
    {
        [XmlElement("DCP")]
        public DCP[] DCP { get; set; }

        /// <summary>
        /// Written as an unqualified attribute and left out when null.
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }
    }
}
