using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	/// <remarks />
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	public class HexagonLandXMLApplicationResultsApplicationCOGOLineArc : COGOLineArcSegmentationCommon
	{
	}
}
