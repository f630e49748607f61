namespace Alrinor.Sprout.Dom {
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2053.0")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alrinor-geosystems.com/sprout/schema/instrumentInfo-1.0")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alrinor-geosystems.com/sprout/schema/instrumentInfo-1.0", IsNullable=false)]
  public class InstrumentInfo {
    
    private TPSInstrument[] tpsInstrumentsField;
    
    [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute("TPSInstrument", IsNullable=false)]
    public TPSInstrument[] TPSInstruments {
      get {
        return this.tpsInstrumentsField;
      }
      set {
        this.tpsInstrumentsField = value;
      }
    }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2053.0")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alrinor-geosystems.com/sprout/schema/instrumentInfo-1.0")]
  public class TPSInstrument {
    
    private CarrierWave carrierWaveField;
    
    private string typeField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public CarrierWave CarrierWave {
      get {
        return this.carrierWaveField;
      }
      set {
        this.carrierWaveField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string type {
      get {
        return this.typeField;
      }
      set {
        this.typeField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2053.0")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alrinor-geosystems.com/sprout/schema/instrumentInfo-1.0")]
  public class CarrierWave {
    
    private double infraredField;
    
    private bool infraredFieldSpecified;
    
    private double redlaserField;
    
    private bool redlaserFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public double Infrared {
      get {
        return this.infraredField;
      }
      set {
        this.infraredField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool InfraredSpecified {
      get {
        return this.infraredFieldSpecified;
      }
      set {
        this.infraredFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public double Redlaser {
      get {
        return this.redlaserField;
      }
      set {
        this.redlaserField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool RedlaserSpecified {
      get {
        return this.redlaserFieldSpecified;
      }
      set {
        this.redlaserFieldSpecified = value;
      }
    }
  }
}
