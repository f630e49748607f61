/*
 * Maps one instrument setup: a mixed, ordered list of observations, groups, targets, the
 * instrument point, backsight and notes, plus id, station name, instrument height and an optional
 * backsight attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class InstrumentSetup
    {
        /// <summary>
        /// The element name picks the class of each item; InstrumentPoint is the one entry mapped
        /// to PointType, so a plain PointType object placed in Items is written under that name.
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

        /// <summary>
        /// id is an ID-typed attribute that IDREF attributes elsewhere can point to.
        /// </summary>
        [XmlAttributeAttribute(DataType = "ID")]
        public string id { get; set; }

        [XmlAttributeAttribute()]
        public string stationName { get; set; }

        /// <summary>
        /// instrumentHeight has no Specified flag, so it is always written and reads as 0 when
        /// absent.
        /// </summary>
        [XmlAttributeAttribute()]
        public double instrumentHeight { get; set; }

        /// <summary>
        /// Backing store for backsightSpecified; the backsight attribute is written only while it
        /// is true. This attribute is separate from Backsight child elements in Items, since XML
        /// names are case sensitive.
        /// </summary>
        private bool backsightSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backsightSpecified {
            get {
                return this.backsightSpecifiedField;
            }
            set {
                this.backsightSpecifiedField = value;
            }
        }

        private double backsightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double backsight {
            get {
                return this.backsightField;
            }
            set {
                this.backsightField = value;
            }
        }
    }
}
