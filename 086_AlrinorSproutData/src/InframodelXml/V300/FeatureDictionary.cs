using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300;

[GeneratedCode("System.Xml", "4.7.2117.0")]
[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
[XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
public class FeatureDictionary
{
  private DocFileRef[] docFileRefField;
  
  private string nameField;
  
  private string versionField;

  [XmlElement("DocFileRef", Order=0)]
  public DocFileRef[] DocFileRef
  {
    get
    {
      return this.docFileRefField;
    }
    set
    {
      this.docFileRefField = value;
    }
  }

  [XmlAttribute]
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
  
  [XmlAttribute]
  public string version
  {
    get
    {
      return this.versionField;
    }
    set
    {
      this.versionField = value;
    }
  }
  
  public bool DocFileRefSpecified
  {
    get
    {
      return this.docFileRefField != null;
    }
  }

  public bool nameSpecified
  {
    get
    {
      return this.nameField != null;
    }
  }

  public bool versionSpecified
  {
    get
    {
      return this.versionField != null;
    }
  }
}
