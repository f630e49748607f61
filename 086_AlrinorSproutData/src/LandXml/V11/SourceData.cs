/*
 * Holds a surface's source data as one ordered, mixed list of boundaries, breaklines, chains,
 * contours, data points, features and point files.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class SourceData
    {
        /// <summary>
        /// Each child element name maps to its class, and items keep document order. On writing,
        /// the runtime type of each entry selects the element name.
        /// </summary>
        [XmlElement("Boundaries", Type = typeof(Boundaries))]
        [XmlElement("Breaklines", Type = typeof(Breaklines))]
        [XmlElement("Chain", Type = typeof(Chain))]
        [XmlElement("Contours", Type = typeof(Contours))]
        [XmlElement("DataPoints", Type = typeof(DataPoints))]
        [XmlElement("Feature", Type = typeof(Feature))]
        [XmlElement("PointFiles", Type = typeof(PointFiles))]
        public object[] Items { get; set; }
    }
}
