/*
 * Declares a memberless class that XmlSerializer maps as an anonymous inframodel-4.0.1 type and
 * non-nullable root, using fully qualified attribute names that behave exactly like the short
 * ones.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class InSpiral
    {
    }
}
