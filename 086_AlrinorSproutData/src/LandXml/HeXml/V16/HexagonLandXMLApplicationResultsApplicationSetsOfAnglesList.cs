/*
 * Maps an anonymous HeXML 1.6 element to a type that adds no members of its own, so everything it
 * reads or writes is declared by SOACommon.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
	public class HexagonLandXMLApplicationResultsApplicationSetsOfAnglesList : SOACommon {
	}
}
