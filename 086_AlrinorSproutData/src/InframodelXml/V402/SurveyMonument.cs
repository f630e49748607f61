using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V402
{
  [Serializable]
  [DesignerCategory("code")]
  [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
  [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
  [GeneratedCode("System.Xml", "4.7.2117.0")]
  [DebuggerStepThrough]
  public class SurveyMonument
  {
    private Feature[] featureField;

    private string mntRefField;

    private string purposeField;

    private string stateField;

    private string adoptedSurveyField;

    private string disturbedMonumentField;

    private DateTime disturbedDateField;

    private bool disturbedDateFieldSpecified;

    private string disturbedAnnotationField;

    private string replacedMonumentField;

    private DateTime replacedDateField;

    private bool replacedDateFieldSpecified;

    private string replacedAnnotationField;

    [XmlElement("Feature", Order = 0)]
    public Feature[] Feature
    {
      get
      {
        return featureField;
      }
      set
      {
        featureField = value;
      }
    }

    [XmlAttribute]
    public string mntRef
    {
      get
      {
        return mntRefField;
      }
      set
      {
        mntRefField = value;
      }
    }

    [XmlAttribute]
    public string purpose
    {
      get
      {
        return purposeField;
      }
      set
      {
        purposeField = value;
      }
    }

    [XmlAttribute]
    public string state
    {
      get
      {
        return stateField;
      }
      set
      {
        stateField = value;
      }
    }

    [XmlAttribute]
    public string adoptedSurvey
    {
      get
      {
        return adoptedSurveyField;
      }
      set
      {
        adoptedSurveyField = value;
      }
    }

    [XmlAttribute]
    public string disturbedMonument
    {
      get
      {
        return disturbedMonumentField;
      }
      set
      {
        disturbedMonumentField = value;
      }
    }

    [XmlAttribute(DataType = "date")]
    public DateTime disturbedDate
    {
      get
      {
        return disturbedDateField;
      }
      set
      {
        disturbedDateField = value;
      }
    }

    [XmlIgnore]
    public bool disturbedDateSpecified
    {
      get
      {
        return disturbedDateFieldSpecified;
      }
      set
      {
        disturbedDateFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public string disturbedAnnotation
    {
      get
      {
        return disturbedAnnotationField;
      }
      set
      {
        disturbedAnnotationField = value;
      }
    }

    [XmlAttribute]
    public string replacedMonument
    {
      get
      {
        return replacedMonumentField;
      }
      set
      {
        replacedMonumentField = value;
      }
    }

    [XmlAttribute(DataType = "date")]
    public DateTime replacedDate
    {
      get
      {
        return replacedDateField;
      }
      set
      {
        replacedDateField = value;
      }
    }

    [XmlIgnore]
    public bool replacedDateSpecified
    {
      get
      {
        return replacedDateFieldSpecified;
      }
      set
      {
        replacedDateFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public string replacedAnnotation
    {
      get
      {
        return replacedAnnotationField;
      }
      set
      {
        replacedAnnotationField = value;
      }
    }

    public bool FeatureSpecified => featureField != null;

    public bool mntRefSpecified => mntRefField != null;

    public bool purposeSpecified => purposeField != null;

    public bool stateSpecified => stateField != null;

    public bool adoptedSurveySpecified => adoptedSurveyField != null;

    public bool disturbedMonumentSpecified => disturbedMonumentField != null;

    public bool disturbedAnnotationSpecified => disturbedAnnotationField != null;

    public bool replacedMonumentSpecified => replacedMonumentField != null;

    public bool replacedAnnotationSpecified => replacedAnnotationField != null;
  }
}
