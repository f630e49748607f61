namespace Alrinor.Sprout.Data.EllipseNeo
{
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System;

[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.6.1067.0")]
[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
public class CycleSlipStatCycleSlipSv 
{
    private CycleSlipStatCycleSlipSvEP epField;

    private int gField;

    private int freqField;

    private double valueField;

    private uint cycleSlipTypeField;


    [XmlElement(Order = 0)]
    public CycleSlipStatCycleSlipSvEP Ep
    {
        get
        {
            return this.epField;
        }
        set
        {
            this.epField = value;
        }
    }

    [CLSCompliant(false)]
    [XmlElement(Order = 1)]
    public int G
    {
        get
        {
            return this.gField;
        }
        set
        {
            this.gField = value;
        }
    }

    [CLSCompliant(false)]
    [XmlElement(Order = 2)]
    public int Freq
    {
        get
        {
            return this.freqField;
        }
        set
        {
            this.freqField = value;
        }
    }

    [XmlElement(Order = 3)]
    public double Value
    {
        get
        {
            return this.valueField;
        }
        set
        {
            this.valueField = value;
        }
    }

    [CLSCompliant(false)]
    [XmlElement(Order = 4)]
    public uint CycleSlipType
    {
        get
        {
            return this.cycleSlipTypeField;
        }
        set
        {
            this.cycleSlipTypeField = value;
        }
    }
}

}
