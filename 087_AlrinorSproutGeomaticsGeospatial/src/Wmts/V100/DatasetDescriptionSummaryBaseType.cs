/*
 * Maps the OWS 1.1 summary shared by dataset descriptions, adding WGS84 extents and an identifier
 * on top of DescriptionType. LayerType builds on it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// The summary of a data set (OWS 1.1).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class DatasetDescriptionSummaryBaseType : DescriptionType
    {
        /// <summary>
        /// WGS84BoundingBox may repeat, so each direct child becomes one array entry.
        /// </summary>
        [XmlElement("WGS84BoundingBox")]
        public WGS84BoundingBoxType[] WGS84BoundingBox { get; set; }

        [XmlElement()]
        public CodeType Identifier { get; set; }
    }
}
