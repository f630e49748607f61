using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311;

[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
[Serializable]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[XmlRoot("rectifiedGridDomain", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
[DesignerCategory("code")]
public class RectifiedGridDomainType : DomainSetType
{
}
