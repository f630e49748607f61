using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V100
{
    /// <summary>
    /// The capability section of a WMS 1.0.0 capabilities document (its map request and layers).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Capability
    {
        [XmlArray("Request")]
        [XmlArrayItem("Map", typeof(Map), IsNullable = false)]
        public object[] Request { get; set; }

        [XmlElement()]
        public Layer Layer { get; set; }
    }
}
