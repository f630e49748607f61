/*
 * Maps a station equation: back and ahead station values, an internal station, and string
 * attributes kept as text.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    [DesignerCategory("code")]
    public class StaEquation
    {
        /// <summary>
        /// staAhead and staInternal have no flag and are always written, as 0 when unset. staBack
        /// is written only while staBackSpecified is true.
        /// </summary>
        [XmlAttribute]
        public double staAhead { get; set; }

        [XmlAttribute]
        public double staBack { get; set; }

        [XmlAttribute]
        public double staInternal { get; set; }

        [XmlAttribute]
        public string desc { get; set; }

        [XmlIgnore]
        public bool staBackSpecified { get; set; }

        /// <summary>
        /// isBroken, staBackBrkPt and staBackEqn are held as strings, so the serializer does no
        /// conversion and omits each one when null.
        /// </summary>
        private string isBrokenField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string isBroken {
            get {
                return this.isBrokenField;
            }
            set {
                this.isBrokenField = value;
            }
        }

        private string staBackBrkPtField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string staBackBrkPt {
            get {
                return this.staBackBrkPtField;
            }
            set {
                this.staBackBrkPtField = value;
            }
        }

        private string staBackEqnField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string staBackEqn {
            get {
                return this.staBackEqnField;
            }
            set {
                this.staBackEqnField = value;
            }
        }
    }
}
