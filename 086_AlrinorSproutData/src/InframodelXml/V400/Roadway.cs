using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
  [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
  [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
  [GeneratedCode("System.Xml", "4.7.2117.0")]
  [DebuggerStepThrough]
  [DesignerCategory("code")]
  [Serializable]
  public class Roadway
  {
    private object[] itemsField;
    private ItemsChoiceType3[] itemsElementNameField;
    private string nameField;
    private string[] alignmentRefsField;
    private string[] surfaceRefsField;
    private string[] gradeModelRefsField;
    private double staStartField;
    private bool staStartFieldSpecified;
    private double staEndField;
    private bool staEndFieldSpecified;
    private string descField;
    private roadTerrainType roadTerrainField;
    private bool roadTerrainFieldSpecified;
    private stateType stateField;
    private bool stateFieldSpecified;

    [XmlElement("PlanFeature", typeof(PlanFeature), Order = 0)]
    [XmlElement("Roadside", typeof(Roadside), Order = 0)]
    [XmlElement("Speeds", typeof(Speeds), Order = 0)]
    [XmlElement("Feature", typeof(Feature), Order = 0)]
    [XmlChoiceIdentifier("ItemsElementName")]
    [XmlElement("TrafficVolume", typeof(TrafficVolume), Order = 0)]
    [XmlElement("CrashData", typeof(CrashData), Order = 0)]
    [XmlElement("Classification", typeof(Classification), Order = 0)]
    [XmlElement("BridgeElement", typeof(BridgeElement), Order = 0)]
    [XmlElement("NoPassingZone", typeof(NoPassingZone), Order = 0)]
    [XmlElement("Lanes", typeof(Lanes), Order = 0)]
    [XmlElement("DecisionSightDistance", typeof(DecisionSightDistance), Order = 0)]
    public object[] Items
    {
      get => this.itemsField;
      set => this.itemsField = value;
    }

    [XmlElement("ItemsElementName", Order = 1)]
    [XmlIgnore]
    public ItemsChoiceType3[] ItemsElementName
    {
      get => this.itemsElementNameField;
      set => this.itemsElementNameField = value;
    }

    [XmlAttribute]
    public string name
    {
      get => this.nameField;
      set => this.nameField = value;
    }

    [XmlAttribute]
    public string[] alignmentRefs
    {
      get => this.alignmentRefsField;
      set => this.alignmentRefsField = value;
    }

    [XmlAttribute]
    public string[] surfaceRefs
    {
      get => this.surfaceRefsField;
      set => this.surfaceRefsField = value;
    }

    [XmlAttribute]
    public string[] gradeModelRefs
    {
      get => this.gradeModelRefsField;
      set => this.gradeModelRefsField = value;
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
    public string desc
    {
      get => this.descField;
      set => this.descField = value;
    }

    [XmlAttribute]
    public roadTerrainType roadTerrain
    {
      get => this.roadTerrainField;
      set => this.roadTerrainField = value;
    }

    [XmlIgnore]
    public bool roadTerrainSpecified
    {
      get => this.roadTerrainFieldSpecified;
      set => this.roadTerrainFieldSpecified = value;
    }

    [XmlAttribute]
    public stateType state
    {
      get => this.stateField;
      set => this.stateField = value;
    }

    [XmlIgnore]
    public bool stateSpecified
    {
      get => this.stateFieldSpecified;
      set => this.stateFieldSpecified = value;
    }

    public bool ItemsSpecified => !Object.Equals((object) this.itemsField, (object) null);

    public bool ItemsElementNameSpecified => !Object.Equals((object) this.itemsElementNameField, (object) null);

    public bool nameSpecified => !Object.Equals((object) this.nameField, (object) null);

    public bool alignmentRefsSpecified => !Object.Equals((object) this.alignmentRefsField, (object) null);

    public bool surfaceRefsSpecified => !Object.Equals((object) this.surfaceRefsField, (object) null);

    public bool gradeModelRefsSpecified => !Object.Equals((object) this.gradeModelRefsField, (object) null);

    public bool descSpecified => !Object.Equals((object) this.descField, (object) null);
  }
}
