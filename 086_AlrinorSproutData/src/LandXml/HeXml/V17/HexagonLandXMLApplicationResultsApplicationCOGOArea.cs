/*
 * Gives the COGO area result its own anonymous XML type in the schema namespace while taking every
 * member from COGOCommon; it adds nothing of its own.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable()]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOArea : COGOCommon
    {
    }
}
