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
public class CycleSlipStatNumberOf 
{
    private uint cycleSlipTotalField;

    [CLSCompliant(false)]
    [XmlElement(Order = 0)]
    public uint CycleSlipTotal
    {
        get
        {
            return cycleSlipTotalField;
        }
        set
        {
            cycleSlipTotalField = value;
        }
    }
}

}
