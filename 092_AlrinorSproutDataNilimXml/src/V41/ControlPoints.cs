// Schema type of the NILIM TSFormControl 4.1 exchange format, written from its use in the import.
namespace Alrinor.Sprout.Data.NilimXml.V41 {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    public class ControlPoints {
        [XmlElement("ControlPoint", Order=0)]
        public ControlPoint[] ControlPoint { get; set; }

        [XmlElement("BenchMark", Order=1)]
        public BenchMark[] BenchMark { get; set; }

        [XmlAttribute]
        public string refCRS { get; set; }
    }
}
