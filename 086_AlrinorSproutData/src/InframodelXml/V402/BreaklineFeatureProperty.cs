/*
 * Binds a BreaklineFeatureProperty root element in the 4.0.2 namespace to an empty class; unlike
 * PlanFeatureFeatureProperty it has no label or value attributes, so such attributes are skipped
 * if present.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class BreaklineFeatureProperty
    {
    }
}
