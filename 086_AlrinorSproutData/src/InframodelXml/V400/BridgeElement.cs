using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
  [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
  [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
  [GeneratedCode("System.Xml", "4.7.2117.0")]
  [DebuggerStepThrough]
  [Serializable]
  [DesignerCategory("code")]
  public class BridgeElement
  {
    private Feature[] itemsField;
    private double staStartField;
    private bool staStartFieldSpecified;
    private double staEndField;
    private bool staEndFieldSpecified;
    private double widthField;
    private bool widthFieldSpecified;
    private bridgeProjectType projectTypeField;
    private bool projectTypeFieldSpecified;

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
    public double width
    {
      get => this.widthField;
      set => this.widthField = value;
    }

    [XmlIgnore]
    public bool widthSpecified
    {
      get => this.widthFieldSpecified;
      set => this.widthFieldSpecified = value;
    }

    [XmlAttribute]
    public bridgeProjectType projectType
    {
      get => this.projectTypeField;
      set => this.projectTypeField = value;
    }

    [XmlIgnore]
    public bool projectTypeSpecified
    {
      get => this.projectTypeFieldSpecified;
      set => this.projectTypeFieldSpecified = value;
    }

    public bool ItemsSpecified => !Object.Equals((object) this.itemsField, (object) null);
  }
}
