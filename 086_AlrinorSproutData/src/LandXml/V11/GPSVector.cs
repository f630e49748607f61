/*
 * Maps one GPS baseline vector: its dX, dY and dZ components, references to two setups, an
 * optional target point and quality data, and optional start and end times.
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
    public class GPSVector
    {
        /// <summary>
        /// TargetPoint and the two quality info properties are single optional child elements; a
        /// null property leaves its element out.
        /// </summary>
        [XmlElementAttribute()]
        public PointType TargetPoint { get; set; }

        [XmlElementAttribute()]
        public GPSQCInfoLevel1 GPSQCInfoLevel1 { get; set; }

        [XmlElementAttribute()]
        public GPSQCInfoLevel2 GPSQCInfoLevel2 { get; set; }

        /// <summary>
        /// dX, dY and dZ have no Specified flag, so they are always written and read as 0 when
        /// absent.
        /// </summary>
        [XmlAttributeAttribute()]
        public double dX { get; set; }

        [XmlAttributeAttribute()]
        public double dY { get; set; }

        [XmlAttributeAttribute()]
        public double dZ { get; set; }

        /// <summary>
        /// setupID_A and setupID_B hold IDREF values, plain strings that refer to an ID-typed
        /// attribute elsewhere in the document.
        /// </summary>
        [XmlAttributeAttribute(DataType = "IDREF")]
        public string setupID_A { get; set; }

        [XmlAttributeAttribute(DataType = "IDREF")]
        public string setupID_B { get; set; }

        /// <summary>
        /// startTime and endTime are emitted only when their matching Specified flags are true.
        /// </summary>
        [XmlAttributeAttribute()]
        public System.DateTime startTime { get; set; }

        [XmlIgnoreAttribute()]
        public bool startTimeSpecified { get; set; }

        [XmlAttributeAttribute()]
        public System.DateTime endTime { get; set; }

        [XmlIgnoreAttribute()]
        public bool endTimeSpecified { get; set; }
    }
}
