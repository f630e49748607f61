/*
 * Extends InframodelAbstractFeatureType with a Property array that XmlSerializer writes as
 * repeated Property child elements without a wrapper; a null array writes none.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    public class ProjectFeature : InframodelAbstractFeatureType
    {
        [XmlElement("Property")]
        public ProjectFeatureProperty[] Property { get; set; }
    }
}
