namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{


  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class HexagonLandXMLApplicationResultsApplicationStakeout : ApplicationType {
    
    private System.Nullable<Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateKindType> stakeoutCoordinateSystemKindField;
    
    private System.Nullable<Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticDatumKindType> stakeoutDatumKindField;
    
    private System.Nullable<Alrinor.Sprout.Data.LandXml.HeXml.V15.HeightKindType> stakeoutHeightKindField;
    
    private string designPointIDField;
    
    private double designPointEastingField;
    
    private double designPointNorthingField;
    
    private System.Nullable<double> designPointEllHeightField;
    
    private System.Nullable<double> designPointOrthoHeightField;
    
    private System.Nullable<double> designPointHeightOffsetField;
    
    private string stakedPointIDField;
    
    private System.Nullable<double> stakedPointAzimuthField;
    
    private System.Nullable<bool> stakeoutDTMHeightField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public CoordinateKindType StakeoutCoordinateSystemKind {
      get {
        return this.stakeoutCoordinateSystemKindField ?? CoordinateKindType.undefined;
      }
      set {
        this.stakeoutCoordinateSystemKindField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool StakeoutCoordinateSystemKindSpecified {
      get {
        return this.stakeoutCoordinateSystemKindField != null;
      }
      set {
        if (value == (this.stakeoutCoordinateSystemKindField == null)) {
          this.stakeoutCoordinateSystemKindField = null;
        }
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public GeodeticDatumKindType StakeoutDatumKind {
      get {
        return this.stakeoutDatumKindField ?? GeodeticDatumKindType.WGS84;
      }
      set {
        this.stakeoutDatumKindField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool StakeoutDatumKindSpecified {
      get {
        return this.stakeoutDatumKindField != null;
      }
      set {
        if (value == (this.stakeoutDatumKindField == null)) {
          this.stakeoutDatumKindField = null;
        }
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public HeightKindType StakeoutHeightKind {
      get {
        return this.stakeoutHeightKindField ?? HeightKindType.undefined;
      }
      set {
        this.stakeoutHeightKindField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool StakeoutHeightKindSpecified {
      get {
        return this.stakeoutHeightKindField != null;
      }
      set {
        if (value == (this.stakeoutHeightKindField == null)) {
          this.stakeoutHeightKindField = null;
        }
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DesignPointID {
      get {
        return this.designPointIDField;
      }
      set {
        this.designPointIDField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double DesignPointEasting {
      get {
        return this.designPointEastingField;
      }
      set {
        this.designPointEastingField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double DesignPointNorthing {
      get {
        return this.designPointNorthingField;
      }
      set {
        this.designPointNorthingField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double DesignPointEllHeight {
      get {
        return this.designPointEllHeightField ?? 0D;
      }
      set {
        this.designPointEllHeightField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DesignPointEllHeightSpecified {
      get {
        return this.designPointEllHeightField != null;
      }
      set {
        if (value == (this.designPointEllHeightField == null)) {
          this.designPointEllHeightField = null;
        }
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double DesignPointOrthoHeight {
      get {
        return this.designPointOrthoHeightField ?? 0D;
      }
      set {
        this.designPointOrthoHeightField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DesignPointOrthoHeightSpecified {
      get {
        return this.designPointOrthoHeightField != null;
      }
      set {
        if (value == (this.designPointOrthoHeightField == null)) {
          this.designPointOrthoHeightField = null;
        }
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double DesignPointHeightOffset {
      get {
        return this.designPointHeightOffsetField ?? 0D;
      }
      set {
        this.designPointHeightOffsetField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DesignPointHeightOffsetSpecified {
      get {
        return this.designPointHeightOffsetField != null;
      }
      set {
        if (value == (this.designPointHeightOffsetField == null)) {
          this.designPointHeightOffsetField = null;
        }
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string StakedPointID {
      get {
        return this.stakedPointIDField;
      }
      set {
        this.stakedPointIDField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double StakedPointAzimuth {
      get {
        return this.stakedPointAzimuthField ?? 0D;
      }
      set {
        this.stakedPointAzimuthField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool StakedPointAzimuthSpecified {
      get {
        return this.stakedPointAzimuthField != null;
      }
      set {
        if (value == (this.stakedPointAzimuthField == null)) {
          this.stakedPointAzimuthField = null;
        }
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool StakeoutDTMHeight {
      get {
        return this.stakeoutDTMHeightField ?? false;
      }
      set {
        this.stakeoutDTMHeightField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool StakeoutDTMHeightSpecified {
      get {
        return this.stakeoutDTMHeightField != null;
      }
      set {
        if (value == (this.stakeoutDTMHeightField == null)) {
          this.stakeoutDTMHeightField = null;
        }
      }
    }
  }
}
