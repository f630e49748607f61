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
public class ReferenceAntennaAzimuthElevationOffsetsAzi 
{
    private uint valueField;

    private ReferenceAntennaAzimuthElevationOffsetsAziEle[] eleField;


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

    [XmlElement("Ele", Order = 1)]
    public ReferenceAntennaAzimuthElevationOffsetsAziEle[] Ele
    {
        get
        {
            return this.eleField;
        }
        set
        {
            this.eleField = value;
        }
    }
}

}
