/*
 * Maps one WMTS tile matrix on top of DescriptionType: its scale, top-left origin, tile size in
 * pixels and grid size in tiles.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// A tile matrix of a tile matrix set.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wmts/1.0")]
    public class TileMatrix : DescriptionType
    {
        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1")]
        public CodeType Identifier { get; set; }

        /// <summary>
        /// ScaleDenominator is parsed as a double; malformed text makes deserialization fail.
        /// </summary>
        [XmlElement()]
        public double ScaleDenominator { get; set; }

        /// <summary>
        /// TopLeftCorner is kept as a single string, and its coordinates are not split or parsed
        /// here.
        /// </summary>
        [XmlElement()]
        public string TopLeftCorner { get; set; }

        /// <summary>
        /// positiveInteger values are kept as strings so large values do not overflow. Arithmetic
        /// on the tile or grid sizes needs an explicit parse first.
        /// </summary>
        [XmlElement(DataType = "positiveInteger")]
        public string TileWidth { get; set; }

        [XmlElement(DataType = "positiveInteger")]
        public string TileHeight { get; set; }

        /// <summary>
        /// MatrixWidth and MatrixHeight count tiles across and down. For example, a MatrixWidth of
        /// 4 with a TileWidth of 256 spans 1024 pixels.
        /// </summary>
        [XmlElement(DataType = "positiveInteger")]
        public string MatrixWidth { get; set; }

        [XmlElement(DataType = "positiveInteger")]
        public string MatrixHeight { get; set; }
    }
}
