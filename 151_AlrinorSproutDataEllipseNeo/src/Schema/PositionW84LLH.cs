// Schema type of the AlrinorXml 1.0 exchange format, written from its use in the export.
namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class PositionW84LLH {
        [XmlElement(Order=0)]
        public double Lat { get; set; }

        [XmlElement(Order=1)]
        public double Lon { get; set; }

        [XmlElement(Order=2)]
        public double HE { get; set; }

        [XmlElement(Order=3)]
        public Quality Qlty { get; set; }
    }
}
