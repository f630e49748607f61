/*
 * Binds an ows HTTP element by reading its Get and Post children in document order into one array,
 * with the element name of each entry in a parallel array.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    /// <summary>
    /// The HTTP Get and Post addresses of an operation.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows")]
    public class HTTP
    {
        /// <summary>
        /// Each entry is an OnlineResourceType held as object, so a cast is needed.
        /// </summary>
        [XmlElement("Get", typeof(OnlineResourceType))]
        [XmlElement("Post", typeof(OnlineResourceType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }
}
