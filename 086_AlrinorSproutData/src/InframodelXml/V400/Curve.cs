/*
 * Maps the Curve element under inframodel 4.0.0. Like Curve1 and Curve2, it declares no members,
 * and each of the three takes its root element name from its own class name.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class Curve
    {
    }
}
