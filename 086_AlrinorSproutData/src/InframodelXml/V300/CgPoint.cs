using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300;

[GeneratedCode("System.Xml", "4.7.2117.0")]
[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
[XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
public class CgPoint: PointType
{
  private string oIDField;
  
  private string surveyOrderField;
  
  private survPntType pntSurvField;
  
  private bool pntSurvFieldSpecified;
  
  private string zoneNumberField;
  
  private string surveyHorizontalOrderField;
  
  private string surveyVerticalOrderField;
  
  private double localUncertainityField;
  
  private bool localUncertainityFieldSpecified;
  
  private double positionalUncertainityField;
  
  private bool positionalUncertainityFieldSpecified;

  [XmlAttribute]
  public string oID
  {
    get
    {
      return this.oIDField;
    }
    set
    {
      this.oIDField = value;
    }
  }
  
  [XmlAttribute]
  public string surveyOrder
  {
    get
    {
      return this.surveyOrderField;
    }
    set
    {
      this.surveyOrderField = value;
    }
  }

  [XmlAttribute]
  public survPntType pntSurv
  {
    get
    {
      return this.pntSurvField;
    }
    set
    {
      this.pntSurvField = value;
    }
  }

  [XmlIgnore]
  public bool pntSurvSpecified
  {
    get
    {
      return this.pntSurvFieldSpecified;
    }
    set
    {
      this.pntSurvFieldSpecified = value;
    }
  }
  
  [XmlAttribute(DataType="positiveInteger")]
  public string zoneNumber
  {
    get
    {
      return this.zoneNumberField;
    }
    set
    {
      this.zoneNumberField = value;
    }
  }
  
  [XmlAttribute]
  public string surveyHorizontalOrder
  {
    get
    {
      return this.surveyHorizontalOrderField;
    }
    set
    {
      this.surveyHorizontalOrderField = value;
    }
  }
  
  [XmlAttribute]
  public string surveyVerticalOrder
  {
    get
    {
      return this.surveyVerticalOrderField;
    }
    set
    {
      this.surveyVerticalOrderField = value;
    }
  }
  
  [XmlAttribute]
  public double localUncertainity
  {
    get
    {
      return this.localUncertainityField;
    }
    set
    {
      this.localUncertainityField = value;
    }
  }
  
  [XmlIgnore]
  public bool localUncertainitySpecified
  {
    get
    {
      return this.localUncertainityFieldSpecified;
    }
    set
    {
      this.localUncertainityFieldSpecified = value;
    }
  }
  
  [XmlAttribute]
  public double positionalUncertainity
  {
    get
    {
      return this.positionalUncertainityField;
    }
    set
    {
      this.positionalUncertainityField = value;
    }
  }
  
  [XmlIgnore]
  public bool positionalUncertainitySpecified
  {
    get
    {
      return this.positionalUncertainityFieldSpecified;
    }
    set
    {
      this.positionalUncertainityFieldSpecified = value;
    }
  }
  
  public bool oIDSpecified
  {
    get
    {
      return this.oIDField != null;
    }
  }
  
  public bool surveyOrderSpecified
  {
    get
    {
      return this.surveyOrderField != null;
    }
  }

  public bool zoneNumberSpecified
  {
    get
    {
      return this.zoneNumberField != null;
    }
  }
  
  public bool surveyHorizontalOrderSpecified
  {
    get
    {
      return this.surveyHorizontalOrderField != null;
    }
  }
  
  public bool surveyVerticalOrderSpecified
  {
    get
    {
      return this.surveyVerticalOrderField != null;
    }
  }
}
