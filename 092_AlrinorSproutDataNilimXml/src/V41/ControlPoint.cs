// Schema type of the NILIM TSFormControl 4.1 exchange format, written from its use in the import.
namespace Alrinor.Sprout.Data.NilimXml.V41 {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    public class ControlPoint {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public double x { get; set; }

        [XmlAttribute]
        public double y { get; set; }

        [XmlAttribute]
        public double E { get; set; }

        [XmlIgnore]
        public bool ESpecified { get; set; }

        [XmlAttribute]
        public string note { get; set; }
    }
}
