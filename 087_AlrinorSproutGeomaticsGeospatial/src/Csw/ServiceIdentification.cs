/*
 * Maps the ows:ServiceIdentification element. AnonymousType means the element has no named XML
 * type of its own.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The service identification (OWS 1.0).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows")]
    public class ServiceIdentification
    {
        [XmlElement()]
        public string Title { get; set; }

        [XmlElement()]
        public string Abstract { get; set; }

        /// <summary>
        /// Holds one KeywordsType per Keywords element, so keywords can arrive in several groups.
        /// </summary>
        [XmlElement("Keywords")]
        public KeywordsType[] Keywords { get; set; }

        /// <summary>
        /// Fees is read as plain text.
        /// </summary>
        [XmlElement()]
        public string Fees { get; set; }
    }
}
