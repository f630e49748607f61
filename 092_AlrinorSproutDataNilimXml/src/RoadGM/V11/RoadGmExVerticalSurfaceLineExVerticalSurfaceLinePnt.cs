using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11;

[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
[GeneratedCode("System.Xml", "4.7.2116.0")]
[DesignerCategory("code")]
public class RoadGmExVerticalSurfaceLineExVerticalSurfaceLinePnt
{
    private string stationNOField;

    private double addDistField;

    private double cumulativeDistField;

    private double eField;

    [XmlAttribute(DataType = "integer")]
    public string StationNO
    {
        get
        {
            return stationNOField;
        }
        set
        {
            stationNOField = value;
        }
    }

    [XmlAttribute]
    public double AddDist
    {
        get
        {
            return addDistField;
        }
        set
        {
            addDistField = value;
        }
    }

    [XmlAttribute]
    public double CumulativeDist
    {
        get
        {
            return cumulativeDistField;
        }
        set
        {
            cumulativeDistField = value;
        }
    }

    [XmlAttribute]
    public double E
    {
        get
        {
            return eField;
        }
        set
        {
            eField = value;
        }
    }
}
