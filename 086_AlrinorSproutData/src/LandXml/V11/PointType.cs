/*
 * Base point type behind Line's Start and End and the derived P. It holds identifying string
 * attributes, an optional survey role, optional geographic and ellipsoid coordinates, and the
 * element's text content.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot("Start", Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class PointType
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string desc { get; set; }

        [XmlAttribute]
        public string code { get; set; }

        [XmlAttribute]
        public string pntRef { get; set; }

        /// <summary>
        /// role, latitude, longitude and ellipsoidElev each rely on a Specified flag. The attribute
        /// is written only while the flag is true, and the flag is set true when the attribute is
        /// read, so 0 or the first role value can be told from "absent".
        /// </summary>
        [XmlAttribute]
        public surveyRoleType role { get; set; }

        [XmlIgnore]
        public bool roleSpecified { get; set; }

        [XmlAttribute]
        public double latitude { get; set; }

        [XmlIgnore]
        public bool latitudeSpecified { get; set; }

        [XmlAttribute]
        public double longitude { get; set; }

        [XmlIgnore]
        public bool longitudeSpecified { get; set; }

        /// <summary>
        /// Receives the element's character content as a single unparsed string.
        /// </summary>
        [XmlText]
        public string Text { get; set; }

        /// <summary>
        /// orgtime is a plain string, so whatever date or time text it holds is neither checked nor
        /// converted.
        /// </summary>
        private string orgtimeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string orgtime {
            get {
                return this.orgtimeField;
            }
            set {
                this.orgtimeField = value;
            }
        }

        /// <summary>
        /// This explicit backing field behaves like the auto-properties above: ellipsoidElev is
        /// emitted only while this flag is true.
        /// </summary>
        private bool ellipsoidElevSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ellipsoidElevSpecified {
            get {
                return this.ellipsoidElevSpecifiedField;
            }
            set {
                this.ellipsoidElevSpecifiedField = value;
            }
        }

        private double ellipsoidElevField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ellipsoidElev {
            get {
                return this.ellipsoidElevField;
            }
            set {
                this.ellipsoidElevField = value;
            }
        }
    }
}
