/*
 * Empty element type mapped into the schema namespace and usable as a root; its child nodes are
 * neither read nor written.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [Serializable]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class CgPoints
    {
    }
}
