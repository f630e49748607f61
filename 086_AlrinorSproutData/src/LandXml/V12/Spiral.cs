/*
 * Maps a spiral element: a list of Start, PI and End points, all of PointType, with a parallel
 * array recording each point's element name, plus geometry attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Spiral
    {
        /// <summary>
        /// All three names share PointType, so the type cannot choose the name; ItemsElementName[i]
        /// names Items[i] instead. Both arrays must have the same length and stay aligned, and
        /// reading fills both.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Start", typeof(PointType))]
        [System.Xml.Serialization.XmlElementAttribute("PI", typeof(PointType))]
        [System.Xml.Serialization.XmlElementAttribute("End", typeof(PointType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public PointType[] Items { get; set; }

        /// <summary>
        /// XmlIgnore keeps this array out of the XML itself. Its enum values must match Start, PI
        /// and End for the choice to resolve.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType1[] ItemsElementName { get; set; }

        /// <summary>
        /// length, radiusEnd, radiusStart, rot and spiType have no flag and are always written.
        /// When unset they hold 0 or the enum's zero value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double length { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radiusEnd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radiusStart { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public clockwise rot { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public spiralType spiType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double chord { get; set; }

        /// <summary>
        /// chord and staStart are written only while their flags are true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chordSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID { get; set; }

        /// <summary>
        /// radStart is a separate attribute from radiusStart, and each is read and written on its
        /// own.
        /// </summary>
        private double radStartField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radStart {
            get {
                return this.radStartField;
            }
            set {
                this.radStartField = value;
            }
        }
    }
}
