/*
 * Maps RectPipe in the 4.0.0 namespace, bound the same way as ElliPipe and EggPipe. Attributes on
 * the element are not mapped.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    public class RectPipe
    {
    }
}
