/*
 * Maps the TurnSpeed element under inframodel 3.0.1. AnonymousType keeps it from being exported as
 * a named schema type.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.inframodel.fi/inframodel-3.0.1", AnonymousType = true)]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    public class TurnSpeed
    {
    }
}
