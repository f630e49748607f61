// Schema type of the NILIM RoadGM 1.1 exchange format, written from its use in the import.
namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    [XmlRoot(Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable=false)]
    public class RoadGmxml {
        [XmlArray(Order=1)]
        [XmlArrayItem("CRS", IsNullable=false)]
        public CRSsCRS[] CRSs { get; set; }

        [XmlElement("RoadGm", Order=2)]
        public RoadGm[] RoadGm { get; set; }
    }
}
