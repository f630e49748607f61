/*
 * Binds an Imperial units element: one attribute per measured quantity names its unit. Three rules
 * decide which attributes get written. Diameter, width and height are optional through Specified
 * flags. The angular, direction, latitude-longitude and elevation units are omitted when they
 * equal their declared defaults. The rest are always written.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Imperial
    {
        /// <summary>
        /// Area, linear, volume, temperature and pressure units have neither a flag nor a default.
        /// They are therefore always written, as the enum's zero value when never set.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impArea areaUnit { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impLinear linearUnit { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impVolume volumeUnit { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impTemperature temperatureUnit { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impPressure pressureUnit { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impDiameter diameterUnit { get; set; }

        /// <summary>
        /// Written only when true, and set true on read when diameterUnit is present. The same
        /// pairing governs widthUnit and heightUnit.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameterUnitSpecified { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impWidth widthUnit { get; set; }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthUnitSpecified { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impHeight heightUnit { get; set; }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightUnitSpecified { get; set; }

        /// <summary>
        /// DefaultValue governs writing only: a value of radians is left out. If the attribute is
        /// absent on read, the property keeps its prior value, the enum's zero value, which this
        /// attribute does not change.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(angularType.radians)]
        public angularType angularUnit { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(angularType.radians)]
        public angularType directionUnit { get; set; }

        /// <summary>
        /// Omitted on write when it equals decimaldegrees.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(latLongAngularType.decimaldegrees)]
        public latLongAngularType latLongAngularUnit { get; set; }

        /// <summary>
        /// Omitted on write when it equals meter. As with the other defaults, a missing attribute
        /// on read does not set meter.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(elevationType.meter)]
        public elevationType elevationUnit { get; set; }
    }
}
