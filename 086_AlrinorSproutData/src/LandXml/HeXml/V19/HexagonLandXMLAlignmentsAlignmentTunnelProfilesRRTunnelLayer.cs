/*
 * Maps an element in the HeXML 1.9 namespace that has no members, so reading keeps none of its
 * attributes or children and writing emits an empty element.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [DesignerCategory("code")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelLayer
    {
    }
}
