using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11;

[Serializable]
[GeneratedCode("System.Xml", "4.7.2116.0")]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
public class CRSData
{
    private CRSsCRS[] cRSField;

    [XmlElement("CRS", Order = 0)]
    public CRSsCRS[] CRS
    {
        get
        {
            return cRSField;
        }
        set
        {
            cRSField = value;
        }
    }
}
