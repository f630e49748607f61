/*
 * Maps a DCPType element in the WMS 1.3.0 namespace, whose HTTP child holds the Get and Post
 * addresses of a request.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    /// <summary>
    /// The distributed computing platform of a request.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    public class DCPType
    {
        [XmlElement()]
        public HTTP HTTP { get; set; }
    }
}
