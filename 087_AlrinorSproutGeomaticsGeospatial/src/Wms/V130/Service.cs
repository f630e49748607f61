/*
 * Maps the Service section of a WMS 1.3.0 document in the wms namespace. Unlike the older Service
 * classes, it adds an OnlineResource and AccessConstraints.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    /// <summary>
    /// The service section of a WMS 1.3.0 capabilities document.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    public class Service
    {
        [XmlElement()]
        public string Name { get; set; }

        [XmlElement()]
        public string Title { get; set; }

        [XmlElement()]
        public string Abstract { get; set; }

        /// <summary>
        /// This is a child element holding an xlink:href, not a plain text address.
        /// </summary>
        [XmlElement()]
        public OnlineResource OnlineResource { get; set; }

        [XmlElement()]
        public string Fees { get; set; }

        /// <summary>
        /// AccessConstraints is a free-text element; it stays null when absent and is not
        /// interpreted here.
        /// </summary>
        [XmlElement()]
        public string AccessConstraints { get; set; }
    }
}
