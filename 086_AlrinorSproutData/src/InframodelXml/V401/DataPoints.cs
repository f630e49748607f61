/*
 * Maps a memberless class as an anonymous inframodel-4.0.1 type whose root element is named
 * DataPoints explicitly, the same name XmlSerializer would derive from the class, and is never
 * nil.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("DataPoints", Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    public class DataPoints
    {
    }
}
