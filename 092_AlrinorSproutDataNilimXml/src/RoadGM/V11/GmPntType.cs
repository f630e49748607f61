// Schema type of the NILIM RoadGM 1.1 exchange format, written from its use in the import.
namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    public class GmPntType {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public double x { get; set; }

        [XmlAttribute]
        public double y { get; set; }

        [XmlAttribute]
        public double E { get; set; }

        [XmlIgnore]
        public bool ESpecified { get; set; }

        [XmlAttribute]
        public string Note { get; set; }
    }
}
