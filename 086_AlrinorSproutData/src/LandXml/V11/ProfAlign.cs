/*
 * Models a profile alignment as a name, a description, an optional state and an optional static
 * attribute, plus an ordered sequence of vertical geometry elements.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [Serializable]
    public class ProfAlign
    {
        /// <summary>
        /// Elements of all four kinds are collected into one array in document order, so a PVI
        /// followed by a ParaCurve keeps that sequence. On writing, each item's runtime type picks
        /// its element name.
        /// </summary>
        [XmlElement("ParaCurve", typeof(ParaCurve))]
        [XmlElement("UnsymParaCurve", typeof(UnsymParaCurve))]
        [XmlElement("PVI", typeof(PVI))]
        [XmlElement("CircCurve", typeof(CircCurve))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string desc { get; set; }

        /// <summary>
        /// state is written only while stateSpecified is true, and the flag is set true on read.
        /// </summary>
        [XmlAttribute]
        public stateType state { get; set; }

        [XmlIgnore]
        public bool stateSpecified { get; set; }

        private bool staticSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staticSpecified {
            get {
                return this.staticSpecifiedField;
            }
            set {
                this.staticSpecifiedField = value;
            }
        }

        private double staticField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double @static {
            get {
                return this.staticField;
            }
            set {
                this.staticField = value;
            }
        }
    }
}
