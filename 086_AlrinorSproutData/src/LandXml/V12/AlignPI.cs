using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V12
{

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
  public class AlignPI
  {
    private object[] itemsField;

    [System.Xml.Serialization.XmlElementAttribute("PI", typeof(PointType))]
    [System.Xml.Serialization.XmlElementAttribute("OutSpiral", typeof(OutSpiral))]
    [System.Xml.Serialization.XmlElementAttribute("Curve1", typeof(Curve1))]
    [System.Xml.Serialization.XmlElementAttribute("Station", typeof(double))]
    [System.Xml.Serialization.XmlElementAttribute("ConnSpiral", typeof(ConnSpiral))]
    [System.Xml.Serialization.XmlElementAttribute("Curve2", typeof(Curve2))]
    [System.Xml.Serialization.XmlElementAttribute("InSpiral", typeof(InSpiral))]
    public object[] Items
    {
      get
      {
        return this.itemsField;
      }
      set
      {
        this.itemsField = value;
      }
    }
  }
}
