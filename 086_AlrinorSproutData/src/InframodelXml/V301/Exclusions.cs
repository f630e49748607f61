using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V301
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
  public class Exclusions
  {

    private string exclusionTypeField;

    private double areaField;

    private string[] textField;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string exclusionType
    {
      get
      {
        return this.exclusionTypeField;
      }
      set
      {
        this.exclusionTypeField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double area
    {
      get
      {
        return this.areaField;
      }
      set
      {
        this.areaField = value;
      }
    }

    [System.Xml.Serialization.XmlTextAttribute()]
    public string[] Text
    {
      get
      {
        return this.textField;
      }
      set
      {
        this.textField = value;
      }
    }

    public bool exclusionTypeSpecified
    {
      get
      {
        return !object.Equals(this.exclusionTypeField, null);
      }
    }

    public bool areaSpecified
    {
      get
      {
        return !object.Equals(this.areaField, null);
      }
    }

    public bool TextSpecified
    {
      get
      {
        return !object.Equals(this.textField, null);
      }
    }
  }

}
