using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [SerializableAttribute()]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOInversePtLine : COGOLineArcSegmentationCommon
    {
    }
}
