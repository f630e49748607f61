using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The address of an operation for one HTTP method (OWS 1.0).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows")]
    public class RequestMethodType : OnlineResourceType
    {
        [XmlElement("Constraint")]
        public DomainType[] Constraint { get; set; }
    }
}
