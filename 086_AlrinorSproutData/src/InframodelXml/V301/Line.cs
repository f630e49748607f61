using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V301
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
  public class Line
  {

    private PointType startField;

    private PointType endField;

    private FeatureType[] featureField;

    private string descField;

    private double dirField;

    private double lengthField;

    private string nameField;

    private double staStartField;

    private stateType stateField;

    private bool stateFieldSpecified;

    private string oIDField;

    private string noteField;

    public Line()
    {
            this.startField = new PointType();
            this.endField = new PointType();
        }

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public PointType Start
    {
      get
      {
        return this.startField;
      }
      set
      {
        this.startField = value;
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
    public PointType End
    {
      get
      {
        return this.endField;
      }
      set
      {
        this.endField = value;
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 2)]
    public FeatureType[] Feature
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
    public string desc
    {
      get
      {
        return this.descField;
      }
      set
      {
        this.descField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double dir
    {
      get
      {
        return this.dirField;
      }
      set
      {
        this.dirField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double length
    {
      get
      {
        return this.lengthField;
      }
      set
      {
        this.lengthField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name
    {
      get
      {
        return this.nameField;
      }
      set
      {
        this.nameField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double staStart
    {
      get
      {
        return this.staStartField;
      }
      set
      {
        this.staStartField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public stateType state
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

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool stateSpecified
    {
      get
      {
        return this.stateFieldSpecified;
      }
      set
      {
        this.stateFieldSpecified = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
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

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string note
    {
      get
      {
        return this.noteField;
      }
      set
      {
        this.noteField = value;
      }
    }

    public bool StartSpecified
    {
      get
      {
        return !object.Equals(this.startField, null);
      }
    }

    public bool EndSpecified
    {
      get
      {
        return !object.Equals(this.endField, null);
      }
    }

    public bool FeatureSpecified
    {
      get
      {
        return !object.Equals(this.featureField, null);
      }
    }

    public bool descSpecified
    {
      get
      {
        return !object.Equals(this.descField, null);
      }
    }

    public bool dirSpecified
    {
      get
      {
        return !object.Equals(this.dirField, null);
      }
    }

    public bool lengthSpecified
    {
      get
      {
        return !object.Equals(this.lengthField, null);
      }
    }

    public bool nameSpecified
    {
      get
      {
        return !object.Equals(this.nameField, null);
      }
    }

    public bool staStartSpecified
    {
      get
      {
        return !object.Equals(this.staStartField, null);
      }
    }

    public bool oIDSpecified
    {
      get
      {
        return !object.Equals(this.oIDField, null);
      }
    }

    public bool noteSpecified
    {
      get
      {
        return !object.Equals(this.noteField, null);
      }
    }
  }

}
