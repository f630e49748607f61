using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
  public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults {
    
    private BacksightResultsType[] backsightResultsField;
    
    private OrientationResultsType orientationResultsField;
    
    private HeightResultsType heightResultsField;
    
    private bool useHgtTransferField;
    
    private bool scaleUsedField;
    
    private double calcScaleField;
    
    private bool calcScaleFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("BacksightResults", Order=0)]
    public BacksightResultsType[] BacksightResults {
      get {
        return this.backsightResultsField;
      }
      set {
        this.backsightResultsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public OrientationResultsType OrientationResults {
      get {
        return this.orientationResultsField;
      }
      set {
        this.orientationResultsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public HeightResultsType HeightResults {
      get {
        return this.heightResultsField;
      }
      set {
        this.heightResultsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool useHgtTransfer {
      get {
        return this.useHgtTransferField;
      }
      set {
        this.useHgtTransferField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool scaleUsed {
      get {
        return this.scaleUsedField;
      }
      set {
        this.scaleUsedField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double calcScale {
      get {
        return this.calcScaleField;
      }
      set {
        this.calcScaleField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool calcScaleSpecified {
      get {
        return this.calcScaleFieldSpecified;
      }
      set {
        this.calcScaleFieldSpecified = value;
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool scaleSpecified { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double scale { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool heightUsed { get; set; }

    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public HeightResultsType StationResults { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool scaleCalculated { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool positionCalculated { get; set; }
  }
}
