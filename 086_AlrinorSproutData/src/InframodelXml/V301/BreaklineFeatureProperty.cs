/*
 * Empty property element for breakline features. Unlike the label/value property classes it binds
 * no attributes, so a read discards them and a write emits the bare element.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class BreaklineFeatureProperty
    {
    }
}
