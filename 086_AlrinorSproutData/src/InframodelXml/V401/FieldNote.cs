/*
 * Declares an anonymous, memberless inframodel-4.0.1 type that XmlSerializer may read or write as
 * a root without xsi:nil.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class FieldNote
    {
    }
}
