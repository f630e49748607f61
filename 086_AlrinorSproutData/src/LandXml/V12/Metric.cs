/*
 * Holds the metric unit choices of a LandXML document as attributes of one element, each typed by
 * its own unit enumeration. Optional units pair with Specified flags that the serializer checks
 * when writing and sets when reading.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class Metric
    {
        /// <summary>
        /// Written only when areaUnitSpecified is true. That flag is declared at the end of the
        /// class, but the serializer matches the pair by name, not by position.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metArea areaUnit { get; set; }

        /// <summary>
        /// linearUnit, volumeUnit, temperatureUnit and pressureUnit have no Specified flag, so each
        /// is always written. On a new instance each holds its enum's zero value.
        /// </summary>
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
        /// diameterUnit, widthUnit, heightUnit and elevationUnit are written only while their
        /// Specified flags are set, and reading the attribute sets the matching flag.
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
        /// angularUnit and directionUnit share angularType and are always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public angularType angularUnit { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public angularType directionUnit { get; set; }

        /// <summary>
        /// DefaultValue makes the serializer omit this attribute when it equals decimaldegrees.
        /// Reading a document that lacks the attribute does not assign decimaldegrees, so a new
        /// instance keeps the enum's zero value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(latLongAngularType.decimaldegrees)]
        public latLongAngularType latLongAngularUnit { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public elevationType elevationUnit { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevationUnitSpecified { get; set; }

        [XmlIgnore]
        public bool areaUnitSpecified { get; set; }
    }
}
