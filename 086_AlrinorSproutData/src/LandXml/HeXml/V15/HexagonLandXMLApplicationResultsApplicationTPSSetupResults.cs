namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
  using System;
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Xml.Serialization;

  [GeneratedCode("System.Xml", "4.0.30319.450")]
  [Serializable]
  [DesignerCategory("code")]
  [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
  [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
  public class HexagonLandXMLApplicationResultsApplicationTPSSetupResults : ApplicationType {
    private string tPSSetupUniqueIDField;

    [XmlAttribute(DataType = "IDREF")]
    public string TPSSetupUniqueID {
      get {
        return this.tPSSetupUniqueIDField;
      }
      set {
        this.tPSSetupUniqueIDField = value;
      }
    }
  }
}
