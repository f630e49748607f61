using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.instrument-vendor.example/AlrinorXml/1.0")]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    public class AlrinorXmlJobPoint : AlrinorXmlJobApplicationPoint
    {
    }
}
