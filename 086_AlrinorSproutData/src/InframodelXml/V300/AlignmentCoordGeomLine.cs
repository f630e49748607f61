/*
 * Memberless root-capable XML type; serializing it yields just the empty element, and
 * deserializing ignores whatever it contains.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class AlignmentCoordGeomLine
    {
    }
}
