// Schema type of the NILIM TSFormControl 4.1 exchange format, written from its use in the import.
namespace Alrinor.Sprout.Data.NilimXml.V41 {
    using System.Xml.Serialization;

    /// <summary>
    /// Root element of a version 4.1 document, using the RoadGM.V11 types for CRS and RoadGm;
    /// XmlSerializer keeps the children in Order 0 to 3, which every member must then declare.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    [XmlRoot(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]
    public class TSFormControlData {
        /// <summary>
        /// The CRS items sit inside a CRSs wrapper element, while RoadGm and XSections repeat
        /// directly under the root.
        /// </summary>
        [XmlArray(Order=0)]
        [XmlArrayItem("CRS", IsNullable=false)]
        public Alrinor.Sprout.Data.NilimXml.RoadGM.V11.CRSsCRS[] CRSs { get; set; }

        [XmlElement(Order=1)]
        public ControlPoints ControlPoints { get; set; }

        [XmlElement("RoadGm", Order=2)]
        public Alrinor.Sprout.Data.NilimXml.RoadGM.V11.RoadGm[] RoadGm { get; set; }

        [XmlElement("XSections", Order=3)]
        public XSections[] XSections { get; set; }
    }
}
