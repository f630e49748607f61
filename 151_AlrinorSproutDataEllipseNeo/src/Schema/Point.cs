// Schema type of the AlrinorXml 1.0 exchange format, written from its use in the export.
namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class Point {
        [XmlElement(Order=0)]
        public string Name { get; set; }

        [XmlElement(Order=1)]
        public PointClass Cl { get; set; }

        [XmlElement(Order=2)]
        public PointSubClass SCl { get; set; }

        [XmlElement(Order=3)]
        public PntEpoch Epoch { get; set; }

        [XmlElement(Order=4)]
        public Position Crd { get; set; }
    }
}
