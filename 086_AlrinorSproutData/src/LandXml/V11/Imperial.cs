/*
 * Reads and writes the imperial unit choices of a LandXML Units element as XML attributes through
 * XmlSerializer, each stored as an enum field behind a plain property. Diameter, width, height,
 * velocity and flow units are each paired with a bool flag that decides whether the serializer
 * writes them, so a caller must set the value and the flag together. The angular, direction,
 * lat-long and elevation units start in the constructor at the same values named in their
 * DefaultValue attributes. As a result, an attribute missing on read and one left out on write
 * mean the same value.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Imperial
    {

        /// <summary>
        /// Area, linear, volume, temperature and pressure units have no Specified flag. The
        /// serializer therefore always writes them, and a new instance writes each enum's zero
        /// value until a caller assigns one.
        /// </summary>
        private impArea areaUnitField;

        private impLinear linearUnitField;

        private impVolume volumeUnitField;

        private impTemperature temperatureUnitField;

        private impPressure pressureUnitField;

        private impDiameter diameterUnitField;

        /// <summary>
        /// XmlSerializer writes diameterUnit only while this flag is true, and sets it to true when
        /// it reads the attribute. Assigning diameterUnit without setting the flag leaves the
        /// attribute out of the output.
        /// </summary>
        private bool diameterUnitFieldSpecified;

        /// <summary>
        /// Width, height, velocity and flow each follow the same value-plus-flag pairing as
        /// diameter. Each value is written only while its own flag is true.
        /// </summary>
        private impWidth widthUnitField;

        private bool widthUnitFieldSpecified;

        private impHeight heightUnitField;

        private bool heightUnitFieldSpecified;

        private impVelocity velocityUnitField;

        private bool velocityUnitFieldSpecified;

        private impFlow flowUnitField;

        private bool flowUnitFieldSpecified;

        /// <summary>
        /// angularUnit and directionUnit share the angularType enum but are separate fields, so
        /// changing one never changes the other.
        /// </summary>
        private angularType angularUnitField;

        private angularType directionUnitField;

        private latLongAngularType latLongAngularUnitField;

        private elevationType elevationUnitField;

        /// <remarks/>
        public Imperial() {
            // XmlSerializer does not apply DefaultValue when it reads, so these assignments are
            // what a caller sees when an attribute is absent. Each one must stay equal to the
            // matching DefaultValue attribute, or a written-then-read round trip changes the
            // value.
            this.angularUnitField = angularType.radians;
            this.directionUnitField = angularType.radians;
            this.latLongAngularUnitField = latLongAngularType.decimaldegrees;
            // elevationUnit starts as meter, matching its DefaultValue. An instance left at meter
            // writes no elevationUnit attribute at all.
            this.elevationUnitField = elevationType.meter;
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impArea areaUnit {
            // areaUnit appears as an attribute on every write, even if it was never assigned.
            get {
                return this.areaUnitField;
            }
            set {
                this.areaUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impLinear linearUnit {
            get {
                return this.linearUnitField;
            }
            set {
                this.linearUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impVolume volumeUnit {
            get {
                return this.volumeUnitField;
            }
            set {
                this.volumeUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impTemperature temperatureUnit {
            get {
                return this.temperatureUnitField;
            }
            set {
                this.temperatureUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impPressure pressureUnit {
            get {
                return this.pressureUnitField;
            }
            set {
                this.pressureUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impDiameter diameterUnit {
            get {
                return this.diameterUnitField;
            }
            set {
                this.diameterUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameterUnitSpecified {
            // XmlIgnore keeps the flag itself out of the XML. The serializer links it to
            // diameterUnit by the name pattern of the member name followed by Specified.
            get {
                return this.diameterUnitFieldSpecified;
            }
            set {
                this.diameterUnitFieldSpecified = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impWidth widthUnit {
            get {
                return this.widthUnitField;
            }
            set {
                this.widthUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthUnitSpecified {
            // On read, this flag is true only if a widthUnit attribute was present; otherwise
            // widthUnit holds the enum's zero value.
            get {
                return this.widthUnitFieldSpecified;
            }
            set {
                this.widthUnitFieldSpecified = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impHeight heightUnit {
            get {
                return this.heightUnitField;
            }
            set {
                this.heightUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightUnitSpecified {
            get {
                return this.heightUnitFieldSpecified;
            }
            set {
                this.heightUnitFieldSpecified = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impVelocity velocityUnit {
            get {
                return this.velocityUnitField;
            }
            set {
                this.velocityUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool velocityUnitSpecified {
            get {
                return this.velocityUnitFieldSpecified;
            }
            set {
                this.velocityUnitFieldSpecified = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public impFlow flowUnit {
            get {
                return this.flowUnitField;
            }
            set {
                this.flowUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flowUnitSpecified {
            get {
                return this.flowUnitFieldSpecified;
            }
            set {
                this.flowUnitFieldSpecified = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(angularType.radians)]
        public angularType angularUnit {
            // When the value equals radians, the serializer omits the attribute. When the
            // attribute is absent on read, the constructor's radians value stays.
            get {
                return this.angularUnitField;
            }
            set {
                this.angularUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(angularType.radians)]
        public angularType directionUnit {
            // Omitted on write while it equals radians, independently of angularUnit.
            get {
                return this.directionUnitField;
            }
            set {
                this.directionUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(latLongAngularType.decimaldegrees)]
        public latLongAngularType latLongAngularUnit {
            // Omitted on write while it equals decimaldegrees. An input that states decimaldegrees
            // explicitly is written back without the attribute.
            get {
                return this.latLongAngularUnitField;
            }
            set {
                this.latLongAngularUnitField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(elevationType.meter)]
        public elevationType elevationUnit {
            // Omitted on write while it equals meter. For example, reading elevationUnit set to
            // meter and writing again drops the attribute, though the value is unchanged.
            get {
                return this.elevationUnitField;
            }
            set {
                this.elevationUnitField = value;
            }
        }
    }
}
