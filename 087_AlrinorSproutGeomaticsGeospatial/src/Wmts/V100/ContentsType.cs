using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// The layers and tile matrix sets of a WMTS 1.0.0 capabilities document.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wmts/1.0")]
    public class ContentsType
    {
        [XmlElement("Layer")]
        public LayerType[] Layer { get; set; }

        [XmlElement("TileMatrixSet")]
        public TileMatrixSet[] TileMatrixSet { get; set; }
    }
}
