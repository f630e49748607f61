/*
 * Maps Lanes, using fully qualified attribute names, to an anonymous, non-nullable root element in
 * the 4.0.2 namespace; with no members it always serializes as an empty element.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Lanes
    {
    }
}
