/*
 * Maps the service, version and handle attributes of a WFS 2.0 request element; each is plain
 * text, and a null value leaves its attribute out when writing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// The attributes every WFS 2.0 request carries.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs/2.0")]
    public class BaseRequestType
    {
        [XmlAttribute]
        public string service { get; set; }

        [XmlAttribute]
        public string version { get; set; }

        [XmlAttribute]
        public string handle { get; set; }
    }
}
