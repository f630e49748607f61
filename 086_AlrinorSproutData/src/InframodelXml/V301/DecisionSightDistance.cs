/*
 * Records a single station with a maneuver type in Inframodel 3.0.1 XML, plus any Feature
 * children. Both attributes follow the serializer's value-plus-flag pattern. For example, an
 * instance with station 250 and stationSpecified true, but maneuverSpecified false, writes a
 * station attribute and no maneuver attribute.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public partial class DecisionSightDistance {
        
        private FeatureType[] itemsField;
        
        /// <summary>
        /// Holds a single point, unlike the start and end range carried by some other elements in
        /// this namespace.
        /// </summary>
        private double stationField;
        
        private bool stationFieldSpecified;
        
        private maneuverType maneuverField;
        
        private bool maneuverFieldSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public FeatureType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
        
        /// <summary>
        /// Set by the serializer when the attribute is read; a caller must set it to true for
        /// station to be written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stationSpecified {
            get {
                return this.stationFieldSpecified;
            }
            set {
                this.stationFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// If the attribute is absent, this keeps the enum's default member, which cannot be told
        /// from a real value without maneuverSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public maneuverType maneuver {
            get {
                return this.maneuverField;
            }
            set {
                this.maneuverField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maneuverSpecified {
            get {
                return this.maneuverFieldSpecified;
            }
            set {
                this.maneuverFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Has no setter; it is false only while Items is null.
        /// </summary>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
