using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V10;

[Serializable]
[GeneratedCode("System.Xml", "4.7.2116.0")]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
public class RoadGmxml
{
    private ProjectInfo projectInfoField;

    private CRSsCRS[] cRSsField;

    private Alrinor.Sprout.Data.NilimXml.RoadGM.V10.RoadGm[] roadGmField;

    [XmlElement(Order = 0)]
    public ProjectInfo ProjectInfo
    {
        get
        {
            return projectInfoField;
        }
        set
        {
            projectInfoField = value;
        }
    }

    [XmlArrayItem("CRS", IsNullable = false)]
    [XmlArray(Order = 1)]
    public CRSsCRS[] CRSs
    {
        get
        {
            return cRSsField;
        }
        set
        {
            cRSsField = value;
        }
    }

    [XmlElement("RoadGm", Order = 2)]
    public Alrinor.Sprout.Data.NilimXml.RoadGM.V10.RoadGm[] RoadGm
    {
        get
        {
            return roadGmField;
        }
        set
        {
            roadGmField = value;
        }
    }
}
