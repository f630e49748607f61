using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V12
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
  public class SurveyMonument
  {
    private Feature[] featureField;

    private string mntRefField;

    private string purposeField;

    private string stateField;

    private string adoptedSurveyField;

    private string disturbedMonumentField;

    private System.DateTime disturbedDateField;

    private bool disturbedDateFieldSpecified;

    private string disturbedAnnotationField;

    private string replacedMonumentField;

    private System.DateTime replacedDateField;

    private bool replacedDateFieldSpecified;

    private string replacedAnnotationField;

    [System.Xml.Serialization.XmlElementAttribute("Feature")]
    public Feature[] Feature
    {
      get
      {
        return this.featureField;
      }
      set
      {
        this.featureField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string mntRef
    {
      get
      {
        return this.mntRefField;
      }
      set
      {
        this.mntRefField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string purpose
    {
      get
      {
        return this.purposeField;
      }
      set
      {
        this.purposeField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string state
    {
      get
      {
        return this.stateField;
      }
      set
      {
        this.stateField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string adoptedSurvey
    {
      get
      {
        return this.adoptedSurveyField;
      }
      set
      {
        this.adoptedSurveyField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string disturbedMonument
    {
      get
      {
        return this.disturbedMonumentField;
      }
      set
      {
        this.disturbedMonumentField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
    public System.DateTime disturbedDate
    {
      get
      {
        return this.disturbedDateField;
      }
      set
      {
        this.disturbedDateField = value;
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool disturbedDateSpecified
    {
      get
      {
        return this.disturbedDateFieldSpecified;
      }
      set
      {
        this.disturbedDateFieldSpecified = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string disturbedAnnotation
    {
      get
      {
        return this.disturbedAnnotationField;
      }
      set
      {
        this.disturbedAnnotationField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string replacedMonument
    {
      get
      {
        return this.replacedMonumentField;
      }
      set
      {
        this.replacedMonumentField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
    public System.DateTime replacedDate
    {
      get
      {
        return this.replacedDateField;
      }
      set
      {
        this.replacedDateField = value;
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool replacedDateSpecified
    {
      get
      {
        return this.replacedDateFieldSpecified;
      }
      set
      {
        this.replacedDateFieldSpecified = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string replacedAnnotation
    {
      get
      {
        return this.replacedAnnotationField;
      }
      set
      {
        this.replacedAnnotationField = value;
      }
    }
  }
}
