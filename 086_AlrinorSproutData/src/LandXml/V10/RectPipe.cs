/*
 * Empty XmlSerializer mapping for a LandXML 1.0 RectPipe element: it is written as an empty
 * element, and any attributes or children read are ignored.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class RectPipe
    {
    }
}
