/*
 * Models a survey as an optional header and equipment, an ordered list of setups, observations,
 * control checks and notes, a set of features and a surveyType attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public class Survey
    {
        /// <summary>
        /// SurveyHeader and Equipment are single child elements, so a repeated one cannot be held
        /// here.
        /// </summary>
        [XmlElement("SurveyHeader")]
        public SurveyHeader SurveyHeader { get; set; }

        [XmlElement("Equipment")]
        public Equipment Equipment { get; set; }

        /// <summary>
        /// Setups, vectors, observation groups, monuments and field notes are interleaved in one
        /// array that keeps document order, so a backsight stays next to the setup it follows in
        /// the file.
        /// </summary>
        [XmlElement("Backsight", typeof(Backsight))]
        [XmlElement("CgPoints", typeof(CgPoints))]
        [XmlElement("ControlChecks", typeof(ControlChecks))]
        [XmlElement("GPSSetup", typeof(GPSSetup))]
        [XmlElement("GPSVector", typeof(GPSVector))]
        [XmlElement("InstrumentSetup", typeof(InstrumentSetup))]
        [XmlElement("LaserSetup", typeof(LaserSetup))]
        [XmlElement("ObservationGroup", typeof(ObservationGroup))]
        [XmlElement("SurveyMonument", typeof(SurveyMonument))]
        [XmlElement("TargetSetup", typeof(TargetSetup))]
        [XmlElement("FieldNote", typeof(FieldNote))]
        public object[] Items { get; set; }

        /// <summary>
        /// Feature elements are collected separately from Items, in their own array.
        /// </summary>
        [XmlElement("Feature")]
        public Feature[] Feature { get; set; }

        private string surveyTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyType {
            get {
                return this.surveyTypeField;
            }
            set {
                this.surveyTypeField = value;
            }
        }
    }
}
