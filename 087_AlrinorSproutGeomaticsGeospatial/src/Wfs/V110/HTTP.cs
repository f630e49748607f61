/*
 * Maps an ows HTTP element, reading its Get and Post children in document order into one array,
 * with the element name of each entry kept in a parallel array.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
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
        [XmlElement("Get", typeof(RequestMethodType))]
        [XmlElement("Post", typeof(RequestMethodType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public RequestMethodType[] Items { get; set; }

        /// <summary>
        /// Entry i names the element of Items[i], so keep both arrays the same length.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }
}
