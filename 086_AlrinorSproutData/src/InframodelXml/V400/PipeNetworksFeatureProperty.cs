/*
 * Binds PipeNetworksFeatureProperty as its own 4.0.0 root. Unlike ProjectFeatureProperty, it maps
 * no label or value attributes.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    [XmlTypeAttribute(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [Serializable()]
    [DesignerCategoryAttribute("code")]
    public class PipeNetworksFeatureProperty
    {
    }
}
