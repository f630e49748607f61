/*
 * Maps a Corrections element: FieldNote children collected in Items and the refraction coefficient
 * and refraction index as optional attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public class Corrections
    {
        /// <summary>
        /// Only FieldNote is mapped, so any other object placed in this array cannot be written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double refractionCoefficient { get; set; }

        /// <summary>
        /// refractionCoefficient is written only while this is true; reading the attribute sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractionCoefficientSpecified { get; set; }

        /// <summary>
        /// Backs refractionIndexSpecified, which gates refractionIndex the same way, so both flags
        /// must be set for both attributes to appear.
        /// </summary>
        private bool refractionIndexSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractionIndexSpecified {
            get {
                return this.refractionIndexSpecifiedField;
            }
            set {
                this.refractionIndexSpecifiedField = value;
            }
        }

        private double refractionIndexField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double refractionIndex {
            get {
                return this.refractionIndexField;
            }
            set {
                this.refractionIndexField = value;
            }
        }
    }
}
