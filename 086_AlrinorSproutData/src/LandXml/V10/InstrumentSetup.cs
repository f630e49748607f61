/*
 * Binds one instrument station: the stationName, instrumentHeight and optional orientationAzimuth
 * attributes, plus every child observation, target, backsight, feature and note in one ordered
 * array. Items keeps document order, so code walking it must test each entry's type rather than
 * rely on position.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class InstrumentSetup
    {
        /// <summary>
        /// InstrumentPoint is the only child whose element name differs from its type: a PointType
        /// item in this array is always written as InstrumentPoint.
        /// </summary>
        [XmlElementAttribute("RawObservation", typeof(RawObservation))]
        [XmlElementAttribute("ObservationGroup", typeof(ObservationGroup))]
        [XmlElementAttribute("ControlChecks", typeof(ControlChecks))]
        [XmlElementAttribute("TargetSetup", typeof(TargetSetup))]
        [XmlElementAttribute("InstrumentPoint", typeof(PointType))]
        [XmlElementAttribute("Backsight", typeof(Backsight))]
        [XmlElementAttribute("Feature", typeof(Feature))]
        [XmlElementAttribute("FieldNote", typeof(FieldNote))]
        public object[] Items { get; set; }

        [XmlAttributeAttribute(DataType = "ID")]
        public string id { get; set; }

        [XmlAttributeAttribute()]
        public string stationName { get; set; }

        /// <summary>
        /// Always written, as 0 when unset; only orientationAzimuth has a Specified flag.
        /// </summary>
        [XmlAttributeAttribute()]
        public double instrumentHeight { get; set; }

        [XmlAttributeAttribute()]
        public double orientationAzimuth { get; set; }

        [XmlIgnoreAttribute()]
        public bool orientationAzimuthSpecified { get; set; }
    }
}
