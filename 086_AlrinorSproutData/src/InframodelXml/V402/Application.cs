/*
 * Empty serializable class for an Application element in the 4.0.2 namespace; reading one gives an
 * object with no data.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    [DesignerCategory("code")]
    public class Application
    {
    }
}
