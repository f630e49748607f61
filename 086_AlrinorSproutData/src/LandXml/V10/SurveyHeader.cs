/*
 * Maps a LandXML 1.0 SurveyHeader element's optional attributes. Each value is written only when
 * its Specified flag is true, and reading sets the flag when the attribute appears.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public class SurveyHeader
    {
        /// <summary>
        /// Written in the XML dateTime form, and only when startTimeSpecified is true.
        /// </summary>
        [XmlAttribute]
        public System.DateTime startTime { get; set; }

        [XmlIgnore]
        public bool startTimeSpecified { get; set; }

        [XmlIgnore]
        public bool pressureSpecified { get; set; }

        [XmlAttribute]
        public double temperature { get; set; }

        [XmlIgnore]
        public bool temperatureSpecified { get; set; }

        [XmlAttribute]
        public double scaleFactor { get; set; }

        [XmlIgnore]
        public bool scaleFactorSpecified { get; set; }
    }
}
