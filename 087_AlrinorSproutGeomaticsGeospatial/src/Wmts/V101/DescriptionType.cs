using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    /// <summary>
    /// The title and abstract (OWS 1.1) of the WMTS 1.0.1 classes whose elements are sequenced (Order): the
    /// serializer wants the whole class hierarchy sequenced, so these stand apart from Wmts.V100's DescriptionType.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(TypeName = "SequencedDescriptionType", Namespace = "http://www.opengis.net/ows/1.1")]
    public class DescriptionType
    {
        [XmlElement("Title", Namespace = "http://www.opengis.net/ows/1.1", Order = 0)]
        public Wmts.V100.LanguageStringType[] Title { get; set; }

        [XmlElement("Abstract", Namespace = "http://www.opengis.net/ows/1.1", Order = 1)]
        public Wmts.V100.LanguageStringType[] Abstract { get; set; }
    }
}
