/*
 * Maps a WMTS layer on top of the dataset summary, adding styles, formats, dimensions, tile matrix
 * set links and URL templates. All of its lists are repeated direct children with no wrapper
 * elements.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// A layer of a WMTS server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wmts/1.0")]
    public class LayerType : DatasetDescriptionSummaryBaseType
    {
        [XmlElement("Style")]
        public Style[] Style { get; set; }

        /// <summary>
        /// Format lists tile formats and InfoFormat lists feature-info formats. They are separate
        /// lists, and one is not used to check the other.
        /// </summary>
        [XmlElement("Format")]
        public string[] Format { get; set; }

        [XmlElement("InfoFormat")]
        public string[] InfoFormat { get; set; }

        [XmlElement("Dimension")]
        public Dimension[] Dimension { get; set; }

        /// <summary>
        /// Each TileMatrixSetLink child ties the layer to one tile matrix set.
        /// </summary>
        [XmlElement("TileMatrixSetLink")]
        public TileMatrixSetLink[] TileMatrixSetLink { get; set; }

        /// <summary>
        /// ResourceURL children become URLTemplateType entries, one per template.
        /// </summary>
        [XmlElement("ResourceURL")]
        public URLTemplateType[] ResourceURL { get; set; }
    }
}
