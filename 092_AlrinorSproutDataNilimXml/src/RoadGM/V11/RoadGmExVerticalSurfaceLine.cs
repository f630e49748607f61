using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11;

[GeneratedCode("System.Xml", "4.7.2116.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
public class RoadGmExVerticalSurfaceLine
{
    private RoadGmExVerticalSurfaceLineExVerticalSurfaceLinePnt[] exVerticalSurfaceLinePntField;

    private string nameField;

    private string refHorizontalNameField;

    private string noteField;

    [XmlElement("ExVerticalSurfaceLinePnt", Order = 0)]
    public RoadGmExVerticalSurfaceLineExVerticalSurfaceLinePnt[] ExVerticalSurfaceLinePnt
    {
        get
        {
            return exVerticalSurfaceLinePntField;
        }
        set
        {
            exVerticalSurfaceLinePntField = value;
        }
    }

    [XmlAttribute]
    public string Name
    {
        get
        {
            return nameField;
        }
        set
        {
            nameField = value;
        }
    }

    [XmlAttribute]
    public string RefHorizontalName
    {
        get
        {
            return refHorizontalNameField;
        }
        set
        {
            refHorizontalNameField = value;
        }
    }

    [XmlAttribute]
    public string Note
    {
        get
        {
            return noteField;
        }
        set
        {
            noteField = value;
        }
    }
}
