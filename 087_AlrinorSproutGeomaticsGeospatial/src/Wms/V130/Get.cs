/*
 * Maps a Get element in the WMS 1.3.0 namespace; its OnlineResource child gives the HTTP Get
 * address and is null when absent.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    /// <summary>
    /// The HTTP Get address of a request.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    public class Get
    {
        [XmlElement()]
        public OnlineResource OnlineResource { get; set; }
    }
}
