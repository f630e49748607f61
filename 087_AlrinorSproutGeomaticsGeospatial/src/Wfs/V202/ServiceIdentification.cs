/*
 * Maps the OWS 1.1 service identification of a WFS 2.0 server. Each optional member is paired with
 * a computed Specified flag that tells XmlSerializer whether to write it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// The service identification (OWS 1.1) of a WFS 2.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows/1.1")]
    public class ServiceIdentification
    {
        [XmlElement("Title")]
        public LanguageStringType[] Title { get; set; }

        /// <summary>
        /// XmlSerializer writes Title only while this returns true, so a null Title writes nothing.
        /// The property is read-only and is never set while reading.
        /// </summary>
        [XmlIgnore]
        public bool TitleSpecified => this.Title != null;

        [XmlElement("Abstract")]
        public LanguageStringType[] Abstract { get; set; }

        [XmlIgnore]
        public bool AbstractSpecified => this.Abstract != null;

        [XmlElement()]
        public string Fees { get; set; }

        /// <summary>
        /// Because Fees is a string, an empty string still counts as specified and is written as an
        /// empty element.
        /// </summary>
        [XmlIgnore]
        public bool FeesSpecified => this.Fees != null;
    }
}
