/*
 * Maps the circle reading values "1" and "2" in XML to Item1 and Item2.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public enum HexagonLandXMLSurveyInstrumentSetupRawObservationCircleReading
    {
        /// <summary>
        /// XmlSerializer rejects any text other than these two values when reading.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }
}
