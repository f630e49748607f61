// Schema type of the AlrinorXml 1.0 exchange format, written from its use in the export.
namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class DOPs {
        [XmlElement(Order=0)]
        public DOP GDOP { get; set; }

        [XmlElement(Order=1)]
        public DOP HDOP { get; set; }

        [XmlElement(Order=2)]
        public DOP PDOP { get; set; }

        [XmlElement(Order=3)]
        public DOP VDOP { get; set; }
    }
}
