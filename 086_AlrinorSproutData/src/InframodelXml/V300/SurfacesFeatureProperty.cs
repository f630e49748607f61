/*
 * Same label and value string attribute pair as SurfaceFeatureProperty, kept as a separate class
 * that pairs with SurfacesFeature.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    public class SurfacesFeatureProperty
    {
        [XmlAttribute]
        public string label { get; set; }

        [XmlAttribute]
        public string value { get; set; }
    }
}
