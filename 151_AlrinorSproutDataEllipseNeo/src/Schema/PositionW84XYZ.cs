// Schema type of the AlrinorXml 1.0 exchange format, written from its use in the export.
namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class PositionW84XYZ {
        [XmlElement(Order=0)]
        public double X { get; set; }

        [XmlElement(Order=1)]
        public double Y { get; set; }

        [XmlElement(Order=2)]
        public double Z { get; set; }

        [XmlElement(Order=3)]
        public Quality Qlty { get; set; }
    }
}
