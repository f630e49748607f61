namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class HexagonLandXMLApplicationResultsApplicationSurvey : ApplicationType
    {
    }
}
