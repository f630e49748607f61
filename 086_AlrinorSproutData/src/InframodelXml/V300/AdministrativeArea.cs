/*
 * Empty XML type usable as a document root; with no members it writes an empty element, and
 * reading skips its content.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlType(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    [System.ComponentModel.DesignerCategory("code")]
    public class AdministrativeArea
    {
    }
}
