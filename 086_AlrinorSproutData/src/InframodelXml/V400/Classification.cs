using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
  [GeneratedCode("System.Xml", "4.7.2117.0")]
  [Serializable]
  [DesignerCategory("code")]
  [DebuggerStepThrough]
  [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
  [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
  public class Classification
  {
    private Feature[] itemsField;
    private double staStartField;
    private bool staStartFieldSpecified;
    private double staEndField;
    private bool staEndFieldSpecified;
    private functionalClassType functionalClassField;
    private bool functionalClassFieldSpecified;

    [XmlElement("Feature", Order = 0)]
    public Feature[] Items
    {
      get => this.itemsField;
      set => this.itemsField = value;
    }

    [XmlAttribute]
    public double staStart
    {
      get => this.staStartField;
      set => this.staStartField = value;
    }

    [XmlIgnore]
    public bool staStartSpecified
    {
      get => this.staStartFieldSpecified;
      set => this.staStartFieldSpecified = value;
    }

    [XmlAttribute]
    public double staEnd
    {
      get => this.staEndField;
      set => this.staEndField = value;
    }

    [XmlIgnore]
    public bool staEndSpecified
    {
      get => this.staEndFieldSpecified;
      set => this.staEndFieldSpecified = value;
    }

    [XmlAttribute]
    public functionalClassType functionalClass
    {
      get => this.functionalClassField;
      set => this.functionalClassField = value;
    }

    [XmlIgnore]
    public bool functionalClassSpecified
    {
      get => this.functionalClassFieldSpecified;
      set => this.functionalClassFieldSpecified = value;
    }

    public bool ItemsSpecified => !Object.Equals((object) this.itemsField, (object) null);
  }
}
