/*
 * Maps the DCPType element of a WFS 1.0.0 request, which lists its HTTP Get and Post entries.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    /// <summary>
    /// The distributed computing platform (HTTP) of a request.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs")]
    public class DCPTypeType
    {
        /// <summary>
        /// Each element inside the HTTP wrapper becomes a GetType or a PostType object according to
        /// its element name, in document order, so readers must test the type of each entry.
        /// </summary>
        [XmlArray("HTTP")]
        [XmlArrayItem("Get", typeof(GetType), IsNullable = false)]
        [XmlArrayItem("Post", typeof(PostType), IsNullable = false)]
        public object[] HTTP { get; set; }
    }
}
