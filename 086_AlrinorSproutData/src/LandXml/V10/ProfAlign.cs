/*
 * Maps a LandXML 1.0 ProfAlign element for XmlSerializer, with its child curves and PVIs in one
 * ordered array and its attributes in plain properties. The optional value attributes are paired
 * with a Specified flag, which decides whether they are written and shows whether they were read.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    [Serializable]
    public class ProfAlign
    {
        /// <summary>
        /// On reading, the element name picks the type; on writing, each item's runtime type picks
        /// the name. One array therefore keeps mixed curves and PVIs in document order.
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
        /// Written only when stateSpecified is true; otherwise it keeps its default, abandoned, the
        /// first stateType member.
        /// </summary>
        [XmlAttribute]
        public stateType state { get; set; }

        [XmlIgnore]
        public bool stateSpecified { get; set; }

        private bool inUseSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inUseSpecified {
            get {
                return this.inUseSpecifiedField;
            }
            set {
                this.inUseSpecifiedField = value;
            }
        }

        /// <summary>
        /// Written only when inUseSpecified is true, and reading sets that flag when the attribute
        /// is present.
        /// </summary>
        private double inUseField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double inUse {
            get {
                return this.inUseField;
            }
            set {
                this.inUseField = value;
            }
        }
    }
}
