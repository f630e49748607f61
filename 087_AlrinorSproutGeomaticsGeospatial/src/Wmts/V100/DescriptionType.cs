/*
 * Holds the OWS 1.1 Title and Abstract elements for XmlSerializer, and either of them may repeat.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// The title and abstract of a described item (OWS 1.1).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class DescriptionType
    {
        /// <summary>
        /// Each repeated Title element adds one entry; the array is null when there is none.
        /// </summary>
        [XmlElement("Title")]
        public LanguageStringType[] Title { get; set; }

        [XmlElement("Abstract")]
        public LanguageStringType[] Abstract { get; set; }
    }
}
