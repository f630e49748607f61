/*
 * Records which metric units a document uses, mirroring the imperial set with metric enums. Area
 * through pressure are always written, and diameter, width and height only when their Specified
 * flag is true. Both angular attributes are written on every serialization because, unlike the
 * imperial class, they carry no default value.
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
    public class Metric
    {
        /// <summary>
        /// Has no flag, so an unset value is written as the zero member of metArea.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metArea areaUnit { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metLinear linearUnit { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metVolume volumeUnit { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metTemperature temperatureUnit { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metPressure pressureUnit { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metDiameter diameterUnit { get; set; }

        /// <summary>
        /// Set this to true along with diameterUnit to have it written; reading sets it when the
        /// attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameterUnitSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metWidth widthUnit { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthUnitSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metHeight heightUnit { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightUnitSpecified { get; set; }

        /// <summary>
        /// Always written: an unset value serializes as the zero member of angularType, and reading
        /// a document without the attribute leaves that same value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public angularType angularUnit { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public angularType directionUnit { get; set; }
    }
}
