/*
 * Adds no members to PointType; it gives design cross-section points their own class in the
 * LandXML namespace while all their data comes from the base type.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [Serializable]
    public class CrossSectPnt : PointType
    {
    }
}
