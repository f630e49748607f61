/*
 * Maps the Service section of a WMS 1.1.1 capabilities document to four unqualified text elements.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    /// <summary>
    /// The service section of a WMS 1.1.1 capabilities document.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Service
    {
        /// <summary>
        /// An empty XmlElement uses the property name as the element name, so names here must match
        /// the XML exactly.
        /// </summary>
        [XmlElement()]
        public string Name { get; set; }

        [XmlElement()]
        public string Title { get; set; }

        [XmlElement()]
        public string Abstract { get; set; }

        [XmlElement()]
        public string Fees { get; set; }
    }
}
