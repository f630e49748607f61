using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V107
{
    /// <summary>
    /// The coverage request of a WMS 1.0.7 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Coverage
    {
        [XmlElement("DCPType")]
        public DCPType[] DCPType { get; set; }
    }
}
