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
public class ReferenceAntennaAzimuthElevationOffsetsAziEle 
{
    private uint valueField;

    private double l1Field;

    private double l2Field;


    [XmlElement(Order = 0)]
    [CLSCompliant(false)]
    public uint Value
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

    [XmlElement(Order = 1)]
    public double L1
    {
        get
        {
            return this.l1Field;
        }
        set
        {
            this.l1Field = value;
        }
    }

    [XmlElement(Order = 2)]
    public double L2
    {
        get
        {
            return this.l2Field;
        }
        set
        {
            this.l2Field = value;
        }
    }
}

}
