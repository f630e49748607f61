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
  public class AlignPI
  {
    private object[] itemsField;

    [XmlElement("OutSpiral", typeof(OutSpiral), Order = 0)]
    [XmlElement("InSpiral", typeof(InSpiral), Order = 0)]
    [XmlElement("Station", typeof(double), Order = 0)]
    [XmlElement("PI", typeof(PointType), Order = 0)]
    [XmlElement("ConnSpiral", typeof(ConnSpiral), Order = 0)]
    [XmlElement("Curve1", typeof(Curve1), Order = 0)]
    [XmlElement("Curve2", typeof(Curve2), Order = 0)]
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

    public bool ItemsSpecified => itemsField != null;
  }
}
