using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    /// <summary>
    /// The capability section of a WFS 1.0.0 capabilities document.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs")]
    public class WFS_CapabilityType
    {
        [XmlElement()]
        public RequestType Request { get; set; }
    }
}
