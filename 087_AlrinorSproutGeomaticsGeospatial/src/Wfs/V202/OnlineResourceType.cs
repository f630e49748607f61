/*
 * Maps an OWS 1.1 online resource to its single xlink:href attribute. HTTP holds one of these for
 * each Get or Post address.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// An online address (xlink:href).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class OnlineResourceType
    {
        /// <summary>
        /// The href attribute only matches when it carries the xlink namespace; a bare href is not
        /// read.
        /// </summary>
        [XmlAttribute(Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href { get; set; }
    }
}
