/*
 * Derives from InframodelAbstractFeatureType and fixes the root element name to DataPointsFeature,
 * matching the class name, so renaming the class would not change the XML element.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("DataPointsFeature", Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    public class DataPointsFeature : InframodelAbstractFeatureType
    {
    }
}
