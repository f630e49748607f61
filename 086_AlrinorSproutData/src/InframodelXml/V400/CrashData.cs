using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
  [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
  [GeneratedCode("System.Xml", "4.7.2117.0")]
  [DebuggerStepThrough]
  [Serializable]
  [DesignerCategory("code")]
  [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
  public class CrashData
  {
    private object[] itemsField;

    [XmlElement("CrashHistory", typeof(CrashHistory), Order = 0)]
    [XmlElement("Feature", typeof(Feature), Order = 0)]
    public object[] Items
    {
      get => this.itemsField;
      set => this.itemsField = value;
    }

    public bool ItemsSpecified => !Object.Equals((object) this.itemsField, (object) null);
  }
}
