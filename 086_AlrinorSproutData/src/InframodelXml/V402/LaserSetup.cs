using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V402
{
  [Serializable]
  [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
  [DesignerCategory("code")]
  [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
  [GeneratedCode("System.Xml", "4.7.2117.0")]
  [DebuggerStepThrough]
  public class LaserSetup
  {
    private object[] itemsField;

    private string idField;

    private string stationNameField;

    private double instrumentHeightField;

    private bool instrumentHeightFieldSpecified;

    private string laserDetailsIDField;

    private double magDeclinationField;

    private bool magDeclinationFieldSpecified;

    [XmlElement("FieldNote", typeof(FieldNote), Order = 0)]
    [XmlElement("InstrumentPoint", typeof(PointType), Order = 0)]
    [XmlElement("RawObservation", typeof(RawObservation), Order = 0)]
    [XmlElement("TargetSetup", typeof(TargetSetup), Order = 0)]
    [XmlElement("Backsight", typeof(Backsight), Order = 0)]
    [XmlElement("Feature", typeof(Feature), Order = 0)]
    public object[] Items
    {
      get
      {
        return itemsField;
      }
      set
      {
        itemsField = value;
      }
    }

    [XmlAttribute(DataType = "ID")]
    public string id
    {
      get
      {
        return idField;
      }
      set
      {
        idField = value;
      }
    }

    [XmlAttribute]
    public string stationName
    {
      get
      {
        return stationNameField;
      }
      set
      {
        stationNameField = value;
      }
    }

    [XmlAttribute]
    public double instrumentHeight
    {
      get
      {
        return instrumentHeightField;
      }
      set
      {
        instrumentHeightField = value;
      }
    }

    [XmlIgnore]
    public bool instrumentHeightSpecified
    {
      get
      {
        return instrumentHeightFieldSpecified;
      }
      set
      {
        instrumentHeightFieldSpecified = value;
      }
    }

    [XmlAttribute(DataType = "IDREF")]
    public string laserDetailsID
    {
      get
      {
        return laserDetailsIDField;
      }
      set
      {
        laserDetailsIDField = value;
      }
    }

    [XmlAttribute]
    public double magDeclination
    {
      get
      {
        return magDeclinationField;
      }
      set
      {
        magDeclinationField = value;
      }
    }

    [XmlIgnore]
    public bool magDeclinationSpecified
    {
      get
      {
        return magDeclinationFieldSpecified;
      }
      set
      {
        magDeclinationFieldSpecified = value;
      }
    }

    public bool ItemsSpecified => itemsField != null;

    public bool idSpecified => idField != null;

    public bool stationNameSpecified => stationNameField != null;

    public bool laserDetailsIDSpecified => laserDetailsIDField != null;
  }
}
