/*
 * Maps a group of survey observations that share one target. It has a TargetPoint child, then a
 * mixed list of observation, note and feature children, plus attributes that tie the group to an
 * instrument setup.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class ObservationGroup
    {
        [XmlElement]
        public PointType TargetPoint { get; set; }

        /// <summary>
        /// When writing, the serializer picks each child's element name from the entry's runtime
        /// type. When reading, it builds the type named by the element and keeps document order. An
        /// entry of any type not listed here makes serialization fail.
        /// </summary>
        [XmlElement("FieldNote", typeof(FieldNote))]
        [XmlElement("Feature", typeof(Feature))]
        [XmlElement("ReducedArcObservation", typeof(ReducedArcObservation))]
        [XmlElement("RawObservation", typeof(RawObservation))]
        [XmlElement("RedHorizontalPosition", typeof(RedHorizontalPosition))]
        [XmlElement("Backsight", typeof(Backsight))]
        [XmlElement("RedVerticalObservation", typeof(RedVerticalObservation))]
        [XmlElement("ReducedObservation", typeof(ReducedObservation))]
        public object[] Items { get; set; }

        /// <summary>
        /// id is declared xs:ID so other elements can point at this group. setupID is xs:IDREF and
        /// names the id of another element.
        /// </summary>
        [XmlAttribute(DataType = "ID")]
        public string id { get; set; }

        [XmlAttribute(DataType = "IDREF")]
        public string setupID { get; set; }

        /// <summary>
        /// These flags gate TargetPoint, Items, id and setupID. While a flag is false its member is
        /// not written, even if it holds a value, and the serializer sets each flag true when it
        /// reads that member.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TargetPointSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setupIDSpecified { get; set; }

        /// <summary>
        /// instrumentSetupID has no flag, so like other string attributes it is left out only when
        /// null.
        /// </summary>
        private string instrumentSetupIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string instrumentSetupID {
            get {
                return this.instrumentSetupIDField;
            }
            set {
                this.instrumentSetupIDField = value;
            }
        }
    }
}
