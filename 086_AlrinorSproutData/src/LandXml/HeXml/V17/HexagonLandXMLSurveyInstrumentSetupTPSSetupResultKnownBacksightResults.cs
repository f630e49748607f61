using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
  public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults {
    
    private double deltaHzDistField;
    
    private double deltaHgtField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double deltaHzDist {
      get {
        return this.deltaHzDistField;
      }
      set {
        this.deltaHzDistField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double deltaHgt {
      get {
        return this.deltaHgtField;
      }
      set {
        this.deltaHgtField = value;
      }
    }
  }
}
