/*
 * Maps DataPointsFeature in 4.0.0 as an InframodelAbstractFeatureType. Its XmlRoot names the root
 * element DataPointsFeature explicitly, matching the default, so renaming the class would not
 * change the root name.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("DataPointsFeature", Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    public class DataPointsFeature : InframodelAbstractFeatureType
    {
    }
}
