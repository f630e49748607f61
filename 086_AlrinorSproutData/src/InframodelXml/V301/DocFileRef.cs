/*
 * Empty 3.0.1 element binding. Because no attributes are mapped, whatever the element carries is
 * lost when it is read and written again.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [DesignerCategory("code")]
    public class DocFileRef
    {
    }
}
