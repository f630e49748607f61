// Schema type of the NILIM TSFormControl 4.0 exchange format, written from its use in the import.
namespace Alrinor.Sprout.Data.NilimXml.V40 {
    using System.Xml.Serialization;

    /// <summary>
    /// Root element of a version 4.0 document; XmlSerializer keeps the children in the Order values
    /// 0 to 3, and because one member sets Order, every member must.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [XmlRoot(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable=false)]
    public class TSFormControlData {
        /// <summary>
        /// The CRS items sit inside a CRSs wrapper element, while RoadGm and XSections repeat
        /// directly under the root.
        /// </summary>
        [XmlArray(Order=0)]
        [XmlArrayItem("CRS", IsNullable=false)]
        public Alrinor.Sprout.Data.NilimXml.RoadGM.V10.CRSsCRS[] CRSs { get; set; }

        [XmlElement(Order=1)]
        public ControlPoints ControlPoints { get; set; }

        [XmlElement("RoadGm", Order=2)]
        public Alrinor.Sprout.Data.NilimXml.RoadGM.V10.RoadGm[] RoadGm { get; set; }

        [XmlElement("XSections", Order=3)]
        public XSections[] XSections { get; set; }
    }
}
