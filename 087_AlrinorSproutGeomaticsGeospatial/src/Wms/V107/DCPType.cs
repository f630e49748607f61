/*
 * Maps a WMS 1.0.7 DCPType element, whose HTTP wrapper holds Get and Post children.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V107
{
    /// <summary>
    /// The distributed computing platform of a request.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class DCPType
    {
        /// <summary>
        /// The element name is chosen from each entry's runtime type, Get or Post. An entry of any
        /// other type cannot be written.
        /// </summary>
        [XmlArray("HTTP")]
        [XmlArrayItem("Get", typeof(Get), IsNullable = false)]
        [XmlArrayItem("Post", typeof(Post), IsNullable = false)]
        public object[] HTTP { get; set; }
    }
}
