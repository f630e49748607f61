namespace Alrinor.Sprout.Data.InframodelXml.V300 {
  using System.Xml.Serialization;
  
  
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  public class GPSVector {
    
    private PointType targetPointField;
    
    private GPSQCInfoLevel1 gPSQCInfoLevel1Field;
    
    private GPSQCInfoLevel2 gPSQCInfoLevel2Field;
    
    private object[] itemsField;
    
    private double dxField;
    
    private double dyField;
    
    private double dzField;
    
    private string setupID_AField;
    
    private string setupID_BField;
    
    private System.DateTime startTimeField;
    
    private bool startTimeFieldSpecified;
    
    private System.DateTime endTimeField;
    
    private bool endTimeFieldSpecified;
    
    private double horizontalPrecisionField;
    
    private bool horizontalPrecisionFieldSpecified;
    
    private double verticalPrecisionField;
    
    private bool verticalPrecisionFieldSpecified;
    
    private purposeType purposeField;
    
    private bool purposeFieldSpecified;
    
    private string setIDField;
    
    private string solutionDataLinkField;
    
    private string[] coordGeomRefsField;

    public GPSVector() {
      this.targetPointField = null;
      this.gPSQCInfoLevel1Field = null;
      this.gPSQCInfoLevel2Field = null;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public PointType TargetPoint {
      get {
        return this.targetPointField;
      }
      set {
        this.targetPointField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public GPSQCInfoLevel1 GPSQCInfoLevel1 {
      get {
        return this.gPSQCInfoLevel1Field;
      }
      set {
        this.gPSQCInfoLevel1Field = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public GPSQCInfoLevel2 GPSQCInfoLevel2 {
      get {
        return this.gPSQCInfoLevel2Field;
      }
      set {
        this.gPSQCInfoLevel2Field = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=3)]
    [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=3)]
    public object[] Items {
      get {
        return this.itemsField;
      }
      set {
        this.itemsField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double dX {
      get {
        return this.dxField;
      }
      set {
        this.dxField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double dY {
      get {
        return this.dyField;
      }
      set {
        this.dyField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double dZ {
      get {
        return this.dzField;
      }
      set {
        this.dzField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
    public string setupID_A {
      get {
        return this.setupID_AField;
      }
      set {
        this.setupID_AField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
    public string setupID_B {
      get {
        return this.setupID_BField;
      }
      set {
        this.setupID_BField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime startTime {
      get {
        return this.startTimeField;
      }
      set {
        this.startTimeField = value;
      }
    }
    
   /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool startTimeSpecified {
      get {
        return this.startTimeFieldSpecified;
      }
      set {
        this.startTimeFieldSpecified = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime endTime {
      get {
        return this.endTimeField;
      }
      set {
        this.endTimeField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool endTimeSpecified {
      get {
        return this.endTimeFieldSpecified;
      }
      set {
        this.endTimeFieldSpecified = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double horizontalPrecision {
      get {
        return this.horizontalPrecisionField;
      }
      set {
        this.horizontalPrecisionField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool horizontalPrecisionSpecified {
      get {
        return this.horizontalPrecisionFieldSpecified;
      }
      set {
        this.horizontalPrecisionFieldSpecified = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double verticalPrecision {
      get {
        return this.verticalPrecisionField;
      }
      set {
        this.verticalPrecisionField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool verticalPrecisionSpecified {
      get {
        return this.verticalPrecisionFieldSpecified;
      }
      set {
        this.verticalPrecisionFieldSpecified = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public purposeType purpose {
      get {
        return this.purposeField;
      }
      set {
        this.purposeField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool purposeSpecified {
      get {
        return this.purposeFieldSpecified;
      }
      set {
        this.purposeFieldSpecified = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string setID {
      get {
        return this.setIDField;
      }
      set {
        this.setIDField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string solutionDataLink {
      get {
        return this.solutionDataLinkField;
      }
      set {
        this.solutionDataLinkField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string[] coordGeomRefs {
      get {
        return this.coordGeomRefsField;
      }
      set {
        this.coordGeomRefsField = value;
      }
    }

    public bool TargetPointSpecified {
      get { return null != this.targetPointField; }
    }

    public bool GPSQCInfoLevel1Specified {
      get { return null != this.gPSQCInfoLevel1Field; }
    }

    public bool GPSQCInfoLevel2Specified {
      get { return null != this.gPSQCInfoLevel2Field; }
    }

    public bool ItemsSpecified {
      get { return null != this.itemsField; }
    }

    public bool setupID_ASpecified {
      get { return null != this.setupID_AField; }
    }

    public bool setupID_BSpecified {
      get { return null != this.setupID_BField; }
    }

    public bool setIDSpecified {
      get { return null != this.setIDField; }
    }

    public bool solutionDataLinkSpecified {
      get { return null != this.solutionDataLinkField; }
    }

    public bool coordGeomRefsSpecified {
      get { return null != this.coordGeomRefsField; }
    }
  }
}
