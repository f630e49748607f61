/*
 * Declares an anonymous, memberless inframodel-4.0.1 type that XmlSerializer can read or write as
 * a non-nullable root.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [Serializable]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    public class CgPoints
    {
    }
}
