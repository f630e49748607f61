// Schema type of the NILIM RoadGM 1.1 exchange format, written from its use in the import.
namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.NilimXml.RoadGM.V10;

    [System.Serializable]
    [XmlType(Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    public class GmCurveType {
        [XmlElement("Line", typeof(GmCurveTypeLine), Order=0)]
        [XmlElement("Curve", typeof(GmCurveTypeCurve), Order=0)]
        [XmlElement("Clothoid", typeof(GmCurveTypeClothoid), Order=0)]
        public object[] Items { get; set; }

        [XmlAttribute]
        public string Name { get; set; }
    }
}
