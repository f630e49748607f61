/*
 * Maps a memberless class as an anonymous inframodel-4.0.1 type and a non-nullable root; the
 * global:: prefix only makes the System attribute lookups immune to a local System name.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PipeNetworks
    {
    }
}
