using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V107
{
    /// <summary>
    /// Whether a layer can be queried.
    /// </summary>
    [Serializable]
    public enum LayerQueryable
    {
        [XmlEnum("0")]
        Item0,

        [XmlEnum("1")]
        Item1
    }
}
