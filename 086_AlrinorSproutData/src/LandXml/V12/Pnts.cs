using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V12
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
  public class Pnts
  {

    private P[] pField;

    [System.Xml.Serialization.XmlElementAttribute("P")]
    public P[] P
    {
      get
      {
        return this.pField;
      }
      set
      {
        this.pField = value;
      }
    }
  }
}
