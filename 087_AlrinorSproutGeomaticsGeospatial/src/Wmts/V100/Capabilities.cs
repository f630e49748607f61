/*
 * XmlSerializer reads a WMTS 1.0.0 capabilities document into this type. The root element must be
 * Capabilities in the WMTS 1.0 namespace, and Contents holds the document's layers and tile matrix
 * sets.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// The capabilities document of a WMTS server read as version 1.0.0.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wmts/1.0")]
    [XmlRoot("Capabilities", Namespace = "http://www.opengis.net/wmts/1.0", IsNullable = false)]
    public class Capabilities : CapabilitiesBaseType
    {
        [XmlElement()]
        public ContentsType Contents { get; set; }
    }
}
