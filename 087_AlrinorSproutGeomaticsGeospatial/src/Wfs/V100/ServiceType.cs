/*
 * Maps the Service section of a WFS 1.0.0 capabilities document. Title, Abstract and Fees are
 * written only when they are not null.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    /// <summary>
    /// The service section of a WFS 1.0.0 capabilities document.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs")]
    public class ServiceType
    {
        [XmlElement()]
        public string Name { get; set; }

        [XmlElement()]
        public string Title { get; set; }

        /// <summary>
        /// Derived from Title, so setting Title to null is the way to leave the element out when
        /// writing.
        /// </summary>
        [XmlIgnore]
        public bool TitleSpecified => this.Title != null;

        [XmlElement()]
        public string Abstract { get; set; }

        /// <summary>
        /// Derived from Abstract in the same way.
        /// </summary>
        [XmlIgnore]
        public bool AbstractSpecified => this.Abstract != null;

        [XmlElement()]
        public string Fees { get; set; }

        /// <summary>
        /// Derived from Fees in the same way.
        /// </summary>
        [XmlIgnore]
        public bool FeesSpecified => this.Fees != null;
    }
}
