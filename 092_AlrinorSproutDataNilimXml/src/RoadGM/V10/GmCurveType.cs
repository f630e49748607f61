using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V10;

[GeneratedCode("System.Xml", "4.7.2116.0")]
[Serializable]
[XmlType(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
[DesignerCategory("code")]
[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = true)]
public class GmCurveType
{
    private object[] itemsField;

    private string nameField;

    [XmlElement("Line", typeof(GmCurveTypeLine), Order = 0)]
    [XmlElement("Curve", typeof(GmCurveTypeCurve), Order = 0)]
    [XmlElement("Clothoid", typeof(GmCurveTypeClothoid), Order = 0)]
    public object[] Items
    {
        get
        {
            return itemsField;
        }
        set
        {
            itemsField = value;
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
}
