using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V100
{
    /// <summary>
    /// The map request of a WMS 1.0.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Map
    {
        [XmlElement("DCPType")]
        public DCPType[] DCPType { get; set; }
    }
}
