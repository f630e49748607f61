/*
 * Names the COGO traverse result as an XML root class; all of its members come from COGOCommon.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationCOGOTraverse : COGOCommon
    {
    }
}
