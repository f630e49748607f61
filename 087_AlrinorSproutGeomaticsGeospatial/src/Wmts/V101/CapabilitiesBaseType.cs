using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    /// <summary>
    /// The service metadata sections (OWS 1.1) of a WMTS 1.0.1 capabilities document, sequenced (Order) like the
    /// document's own elements, which the serializer wants of the whole class hierarchy.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(TypeName = "SequencedCapabilitiesBaseType", Namespace = "http://www.opengis.net/ows/1.1")]
    public class CapabilitiesBaseType
    {
        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1", Order = 0)]
        public ServiceIdentification ServiceIdentification { get; set; }

        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1", Order = 1)]
        public Wmts.V100.ServiceProvider ServiceProvider { get; set; }

        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1", Order = 2)]
        public OperationsMetadata OperationsMetadata { get; set; }

        [XmlAttribute]
        public string version { get; set; }

        [XmlAttribute]
        public string updateSequence { get; set; }
    }
}
