namespace Alrinor.Sprout.Data.EllipseNeo
{
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System;

[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.6.1067.0")]
[XmlRoot(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable = true)]
[XmlType(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
public class DOP 
{
    private double minField;

    private double maxField;


    [XmlElement(Order = 0)]
    public double Min
    {
        get
        {
            return this.minField;
        }
        set
        {
            this.minField = value;
        }
    }

    [XmlElement(Order = 1)]
    public double Max
    {
        get
        {
            return this.maxField;
        }
        set
        {
            this.maxField = value;
        }
    }
}

}
