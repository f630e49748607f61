/*
 * Binds the title, abstract and fees text of the OWS 1.0 service identification; every element is
 * optional and has a computed Specified flag.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    /// <summary>
    /// The service identification (OWS 1.0) of a WFS 1.1.3 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows")]
    public class ServiceIdentification
    {
        [XmlElement()]
        public string Title { get; set; }

        /// <summary>
        /// The serializer writes Title only when this returns true, and because it is derived from
        /// Title, callers never need to set it.
        /// </summary>
        [XmlIgnore]
        public bool TitleSpecified => this.Title != null;

        [XmlElement()]
        public string Abstract { get; set; }

        [XmlIgnore]
        public bool AbstractSpecified => this.Abstract != null;

        [XmlElement()]
        public string Fees { get; set; }

        [XmlIgnore]
        public bool FeesSpecified => this.Fees != null;
    }
}
