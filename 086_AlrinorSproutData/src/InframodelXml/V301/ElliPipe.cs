/*
 * Uses the long attribute class names, which mean the same as the short ones. The class maps an
 * empty 3.0.1 element whose content is not bound.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    public class ElliPipe
    {
    }
}
