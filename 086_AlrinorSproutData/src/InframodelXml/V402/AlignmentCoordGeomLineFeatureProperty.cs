/*
 * Empty anonymous-type class bound to a root element in the 4.0.2 namespace; with no members, any
 * attributes or children in the input are skipped.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public class AlignmentCoordGeomLineFeatureProperty
    {
    }
}
