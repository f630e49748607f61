using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11;

[GeneratedCode("System.Xml", "4.7.2116.0")]
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
[DesignerCategory("code")]
public class RoadGmAlignmentVerticalPVIPVIPnt
{
    private string stationNOField;

    private double addDistField;

    private double cumulativeDistField;

    private double eField;

    private double vCLField;

    private bool vCLFieldSpecified;

    private double vCRField;

    private bool vCRFieldSpecified;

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

    [XmlAttribute]
    public double VCL
    {
        get
        {
            return vCLField;
        }
        set
        {
            vCLField = value;
        }
    }

    [XmlIgnore]
    public bool VCLSpecified
    {
        get
        {
            return vCLFieldSpecified;
        }
        set
        {
            vCLFieldSpecified = value;
        }
    }

    [XmlAttribute]
    public double VCR
    {
        get
        {
            return vCRField;
        }
        set
        {
            vCRField = value;
        }
    }

    [XmlIgnore]
    public bool VCRSpecified
    {
        get
        {
            return vCRFieldSpecified;
        }
        set
        {
            vCRFieldSpecified = value;
        }
    }
}
