/*
 * Root element class for PipeFeature deriving from InframodelAbstractFeatureType without adding
 * members, unlike ProjectFeature, which adds a Property array.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [Serializable()]
    [DesignerCategoryAttribute("code")]
    [XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public class PipeFeature : InframodelAbstractFeatureType
    {
    }
}
