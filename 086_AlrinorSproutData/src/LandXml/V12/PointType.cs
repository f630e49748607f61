/*
 * Maps the shared point type used by point elements such as Start, End, Center, PI and TargetPoint
 * in other types, and by the derived P. Its text content goes to Text. Each optional value-typed
 * attribute pairs with a Specified flag that the serializer checks when writing and sets when
 * reading.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlRoot only matters when a PointType is serialized as the document root, where it is
    /// written as Start. When nested, the element name comes from the parent member.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot("Start", Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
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
        /// role, latitude, longitude, timeStamp, determinedTimeStamp, ellipsoidHeight, the three
        /// standard errors and height are each written only while their flag is true. For example,
        /// latitude 0 with latitudeSpecified false writes no latitude attribute, and with the flag
        /// true it writes latitude as 0.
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
        /// Holds the element's character content as one string, unparsed.
        /// </summary>
        [XmlText]
        public string Text { get; set; }

        /// <summary>
        /// DateTime attributes are written in xs:dateTime form.
        /// </summary>
        [XmlAttribute]
        public DateTime timeStamp { get; set; }

        [XmlIgnore]
        public bool timeStampSpecified { get; set; }

        [XmlAttribute]
        public DateTime determinedTimeStamp { get; set; }

        [XmlIgnore]
        public bool determinedTimeStampSpecified { get; set; }

        [XmlAttribute]
        public double ellipsoidHeight { get; set; }

        [XmlIgnore]
        public bool ellipsoidHeightSpecified { get; set; }

        [XmlAttribute]
        public double northingStdError { get; set; }

        [XmlIgnore]
        public bool northingStdErrorSpecified { get; set; }

        [XmlAttribute]
        public double eastingStdError { get; set; }

        [XmlIgnore]
        public bool eastingStdErrorSpecified { get; set; }

        [XmlAttribute]
        public double elevationStdError { get; set; }

        [XmlIgnore]
        public bool elevationStdErrorSpecified { get; set; }

        /// <summary>
        /// heightSpecified is declared before height, but the serializer matches flags by name, so
        /// the order of the pair does not matter.
        /// </summary>
        private bool heightSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightSpecified {
            get {
                return this.heightSpecifiedField;
            }
            set {
                this.heightSpecifiedField = value;
            }
        }

        private double heightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }

        private string oIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }

        /// <summary>
        /// elevation is a string without a flag, so it is written whenever it is non-null and is
        /// never parsed here.
        /// </summary>
        private string elevationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string elevation {
            get {
                return this.elevationField;
            }
            set {
                this.elevationField = value;
            }
        }

        private string idField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
