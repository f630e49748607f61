/*
 * Root-capable feature element that inherits InframodelAbstractFeatureType and adds nothing, so
 * its mapping is exactly the base type's; the fully qualified attribute names mean the same as the
 * short ones elsewhere.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class BreaklineFeature : InframodelAbstractFeatureType
    {
    }
}
