using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    /// <summary>
    /// The capability section of a WMS 1.1.1 capabilities document (its requests and layers).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Capability
    {
        [XmlElement()]
        public Request Request { get; set; }

        [XmlElement()]
        public Layer Layer { get; set; }
    }
}
