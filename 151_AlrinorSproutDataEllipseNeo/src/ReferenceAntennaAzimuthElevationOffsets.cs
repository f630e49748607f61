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
public class ReferenceAntennaAzimuthElevationOffsets 
{
    private ReferenceAntennaAzimuthElevationOffsetsAzi aziField;


    [XmlElement(Order = 0)]
    public ReferenceAntennaAzimuthElevationOffsetsAzi Azi
    {
        get
        {
            return this.aziField;
        }
        set
        {
            this.aziField = value;
        }
    }
}

}
