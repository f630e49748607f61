using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V10;

[Serializable]
[GeneratedCode("System.Xml", "4.7.2116.0")]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
public class GmCurveTypeClothoid
{
    private string nameField;

    private Direction directionField;

    private double startRadiusField;

    private double endRadiusField;

    private double aField;

    private double lengthField;

    private bool lengthFieldSpecified;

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
    public Direction Direction
    {
        get
        {
            return directionField;
        }
        set
        {
            directionField = value;
        }
    }

    [XmlAttribute]
    public double StartRadius
    {
        get
        {
            return startRadiusField;
        }
        set
        {
            startRadiusField = value;
        }
    }

    [XmlAttribute]
    public double EndRadius
    {
        get
        {
            return endRadiusField;
        }
        set
        {
            endRadiusField = value;
        }
    }

    [XmlAttribute]
    public double A
    {
        get
        {
            return aField;
        }
        set
        {
            aField = value;
        }
    }

    [XmlAttribute]
    public double Length
    {
        get
        {
            return lengthField;
        }
        set
        {
            lengthField = value;
        }
    }

    [XmlIgnore]
    public bool LengthSpecified
    {
        get
        {
            return lengthFieldSpecified;
        }
        set
        {
            lengthFieldSpecified = value;
        }
    }
}
