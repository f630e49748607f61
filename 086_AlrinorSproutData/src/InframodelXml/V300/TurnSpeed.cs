/*
 * XmlSerializer binding for an Inframodel 3.0.0 element that can also be a document root. It
 * declares no members, so only the bare element round-trips.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.inframodel.fi/inframodel-3.0.0", AnonymousType = true)]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class TurnSpeed
    {
    }
}
