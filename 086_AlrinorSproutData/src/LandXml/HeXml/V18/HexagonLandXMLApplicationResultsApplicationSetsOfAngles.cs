using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [GeneratedCode("System.Xml", "4.6.1590.0")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    public class HexagonLandXMLApplicationResultsApplicationSetsOfAngles : SOACommon
    {
        public HexagonLandXMLApplicationResultsApplicationSetsOfAngles()
        {
        }
    }
}
