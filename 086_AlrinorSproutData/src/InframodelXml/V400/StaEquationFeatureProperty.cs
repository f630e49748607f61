namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    public class StaEquationFeatureProperty
    {
    }
}
