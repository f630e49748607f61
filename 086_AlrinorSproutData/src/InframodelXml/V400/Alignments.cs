/*
 * Maps the Alignments root element in the 4.0.0 namespace. Deserializing into it keeps none of the
 * nested content.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class Alignments
    {
    }
}
