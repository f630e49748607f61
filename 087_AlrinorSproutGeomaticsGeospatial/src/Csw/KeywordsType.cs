/*
 * Maps an OWS keyword list.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A list of keywords (OWS 1.0).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows")]
    public class KeywordsType
    {
        /// <summary>
        /// Each repeated Keyword element becomes one string, in document order, and the array stays
        /// null when there are none.
        /// </summary>
        [XmlElement("Keyword")]
        public string[] Keyword { get; set; }
    }
}
