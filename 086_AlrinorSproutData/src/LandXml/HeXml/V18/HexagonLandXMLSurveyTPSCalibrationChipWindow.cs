/*
 * Maps one chip window of a TPS calibration: an identifier, a position and a size given as
 * xs:integer text, and further id, count, size and rotation values held as plain strings.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [DesignerCategory("code")]
    public class HexagonLandXMLSurveyTPSCalibrationChipWindow
    {
        [XmlAttribute]
        public string uniqueID { get; set; }

        /// <summary>
        /// DataType integer keeps the value as a string that the schema types as xs:integer, so
        /// callers must parse it themselves, e.g. "640" through int.Parse.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string Xposition { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string Yposition { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string ChipWindowWidth { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string ChipWindowHeight { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string xCount { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string yCount { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string width { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RotationZ { get; set; }
    }
}
