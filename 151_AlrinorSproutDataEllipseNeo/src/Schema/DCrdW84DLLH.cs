// Schema type of the AlrinorXml 1.0 exchange format, written from its use in the export.
namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class DCrdW84DLLH {
        [XmlElement(Order=0)]
        public double DLat { get; set; }

        [XmlElement(Order=1)]
        public double DLon { get; set; }

        [XmlElement(Order=2)]
        public double DH { get; set; }

        [XmlElement(Order=3)]
        public double DistS { get; set; }

        [XmlElement(Order=4)]
        public DCrdW84DLLHSdAbs SdAbs { get; set; }
    }
}
