// Schema type of the AlrinorXml 1.0 exchange format, written from its use in the export.
namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class Version {
        [XmlElement(Order=0)]
        public uint Major { get; set; }

        [XmlElement(Order=1)]
        public uint Minor { get; set; }
    }
}
