using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class AlrinorXmlJobCorrections : Corrections
    {
    }
}
