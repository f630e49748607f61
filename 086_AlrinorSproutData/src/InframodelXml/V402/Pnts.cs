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
  public class Pnts
  {
    private P[] pField;

    [XmlElement("P", Order = 0)]
    public P[] P
    {
      get
      {
        return pField;
      }
      set
      {
        pField = value;
      }
    }

    public bool PSpecified => pField != null;
  }
}
