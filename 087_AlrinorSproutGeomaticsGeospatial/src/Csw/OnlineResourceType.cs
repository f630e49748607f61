/*
 * Maps an OWS online resource whose only part that is read is its xlink:href address.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// An online address (xlink:href, OWS 1.0).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows")]
    public class OnlineResourceType
    {
        /// <summary>
        /// Only the namespaced xlink:href attribute fills this, so an unqualified href leaves it
        /// null.
        /// </summary>
        [XmlAttribute(Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href { get; set; }
    }
}
