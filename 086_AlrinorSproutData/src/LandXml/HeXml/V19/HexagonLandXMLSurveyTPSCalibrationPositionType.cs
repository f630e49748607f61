/*
 * Three position values written as their lowercase member names; input text in any other case
 * fails to deserialize.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public enum HexagonLandXMLSurveyTPSCalibrationPositionType
    {
        primary,
        secondary,
        overview,
    }
}
