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
public class Reference 
{
    private Receiver recField;

    private AntennaInfo antField;

    private Point pntField;

    private double antHgtField;


    [XmlElement(Order = 0)]
    public Receiver Rec
    {
        get
        {
            return this.recField;
        }
        set
        {
            this.recField = value;
        }
    }

    [XmlElement(Order = 1)]
    public AntennaInfo Ant
    {
        get
        {
            return this.antField;
        }
        set
        {
            this.antField = value;
        }
    }

    [XmlElement(Order = 2)]
    public Point Pnt
    {
        get
        {
            return this.pntField;
        }
        set
        {
            this.pntField = value;
        }
    }

    [XmlElement(Order = 3)]
    public double AntHgt
    {
        get
        {
            return this.antHgtField;
        }
        set
        {
            this.antHgtField = value;
        }
    }
}

}
