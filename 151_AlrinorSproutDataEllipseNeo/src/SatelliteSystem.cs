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
public class SatelliteSystem 
{
    private uint itemField;

    private ItemChoiceType2 itemElementNameField;


    [CLSCompliant(false)]
    [XmlElement("G", typeof(uint), Order = 0)]
    [XmlElement("J", typeof(uint), Order = 0)]
    [XmlElement("C", typeof(uint), Order = 0)]
    [XmlElement("E", typeof(uint), Order = 0)]
    [XmlElement("R", typeof(uint), Order = 0)]
    [XmlChoiceIdentifier("ItemElementName")]
    public uint Item
    {
        get
        {
            return this.itemField;
        }
        set
        {
            this.itemField = value;
        }
    }

    [XmlElement(Order = 1)]
    [XmlIgnore]
    public ItemChoiceType2 ItemElementName
    {
        get
        {
            return this.itemElementNameField;
        }
        set
        {
            this.itemElementNameField = value;
        }
    }
}

}
