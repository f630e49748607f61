/*
 * Maps a LandXML 1.0 Units element with no members, so XmlSerializer writes it as an empty element
 * and ignores anything inside it when reading.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Units
    {
    }
}
