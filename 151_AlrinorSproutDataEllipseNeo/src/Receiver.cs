namespace Alrinor.Sprout.Data.EllipseNeo
{
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System;

[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.6.1067.0")]
[XmlType(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
[XmlRoot(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable = true)]
public class Receiver 
{
    private string nameField;

    private string recIdField;

    private string recSnField;


    [XmlElement(Order = 0)]
    public string Name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    [XmlElement(Order = 1)]
    public string RecId
    {
        get
        {
            return this.recIdField;
        }
        set
        {
            this.recIdField = value;
        }
    }

    [XmlElement(Order = 2)]
    public string RecSn
    {
        get
        {
            return this.recSnField;
        }
        set
        {
            this.recSnField = value;
        }
    }
}

}
