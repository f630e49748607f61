using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.CodeDom.Compiler;


namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", AnonymousType=true)]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationCOGOInverseArcPtsCurrPos : COGOLineArcSegmentationCommon {
    }
}
