using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlInclude(typeof(PrimeMeridianType))]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	public abstract class PrimeMeridianBaseType : DefinitionType
	{
	}
}
