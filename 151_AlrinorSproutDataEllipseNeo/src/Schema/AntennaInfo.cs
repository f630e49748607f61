// Schema type of the AlrinorXml 1.0 exchange format, written from its use in the export.
namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class AntennaInfo {
        [XmlElement(Order=0)]
        public string Name { get; set; }

        [XmlElement(Order=1)]
        public double AntL1EPhO { get; set; }

        [XmlElement(Order=2)]
        public double AntL1NPhO { get; set; }

        [XmlElement(Order=3)]
        public double AntL1PhO { get; set; }

        [XmlElement(Order=4)]
        public double AntL2EPhO { get; set; }

        [XmlElement(Order=5)]
        public double AntL2NPhO { get; set; }

        [XmlElement(Order=6)]
        public double AntL2PhO { get; set; }
    }
}
