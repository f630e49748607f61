namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{


  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class HexagonLandXMLApplicationResultsApplicationReflineMeasure : RefLineCommon {
    
    private string refLineMeasPointIDField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string RefLineMeasPointID {
      get {
        return this.refLineMeasPointIDField;
      }
      set {
        this.refLineMeasPointIDField = value;
      }
    }
  }
}
