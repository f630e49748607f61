using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V10;

[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2116.0")]
[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
public class ProjectInfoCreatorInfo
{
    private string[] itemsField;

    private ItemsChoiceType[] itemsElementNameField;

    [XmlElement("Person", typeof(string), Order = 0)]
    [XmlElement("Company", typeof(string), Order = 0)]
    [XmlChoiceIdentifier("ItemsElementName")]
    public string[] Items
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

    [XmlElement("ItemsElementName", Order = 1)]
    [XmlIgnore]
    public ItemsChoiceType[] ItemsElementName
    {
        get
        {
            return itemsElementNameField;
        }
        set
        {
            itemsElementNameField = value;
        }
    }
}
