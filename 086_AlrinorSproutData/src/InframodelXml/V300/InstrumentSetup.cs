namespace Alrinor.Sprout.Data.InframodelXml.V300 {
  using System.Xml.Serialization;


  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  public class InstrumentSetup {
    
    private object[] itemsField;
    
    private string idField;
    
    private string instrumentDetailsIDField;
    
    private string stationNameField;
    
    private double instrumentHeightField;
    
    private double orientationAzimuthField;
    
    private bool orientationAzimuthFieldSpecified;
    
    private double circleAzimuthField;
    
    private bool circleAzimuthFieldSpecified;
    
    private observationStatusType statusField;
    
    private bool statusFieldSpecified;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("ObservationGroup", typeof(ObservationGroup), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("InstrumentPoint", typeof(PointType), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("ControlChecks", typeof(ControlChecks), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
    public object[] Items {
      get {
        return this.itemsField;
      }
      set {
        this.itemsField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
    public string id {
      get {
        return this.idField;
      }
      set {
        this.idField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
    public string instrumentDetailsID {
      get {
        return this.instrumentDetailsIDField;
      }
      set {
        this.instrumentDetailsIDField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string stationName {
      get {
        return this.stationNameField;
      }
      set {
        this.stationNameField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double instrumentHeight {
      get {
        return this.instrumentHeightField;
      }
      set {
        this.instrumentHeightField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double orientationAzimuth {
      get {
        return this.orientationAzimuthField;
      }
      set {
        this.orientationAzimuthField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool orientationAzimuthSpecified {
      get {
        return this.orientationAzimuthFieldSpecified;
      }
      set {
        this.orientationAzimuthFieldSpecified = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double circleAzimuth {
      get {
        return this.circleAzimuthField;
      }
      set {
        this.circleAzimuthField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool circleAzimuthSpecified {
      get {
        return this.circleAzimuthFieldSpecified;
      }
      set {
        this.circleAzimuthFieldSpecified = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public observationStatusType status {
      get {
        return this.statusField;
      }
      set {
        this.statusField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool statusSpecified {
      get {
        return this.statusFieldSpecified;
      }
      set {
        this.statusFieldSpecified = value;
      }
    }

    public bool ItemsSpecified {
      get { return null != this.itemsField; }
    }

    public bool idSpecified {
      get { return null != this.idField; }
    }

    public bool instrumentDetailsIDSpecified {
      get { return null != this.instrumentDetailsIDField; }
    }

    public bool stationNameSpecified {
      get { return null != this.stationNameField; }
    }

    public bool instrumentHeightSpecified
    {
      get { return null != (object)this.instrumentHeightField; }
    }
  }
}
