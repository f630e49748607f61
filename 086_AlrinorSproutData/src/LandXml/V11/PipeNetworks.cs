/*
 * Maps a PipeNetworks element that groups any number of PipeNetwork elements and Feature elements,
 * with desc and name attributes and an optional state attribute. Each array entry is written as a
 * direct child element in array order. state follows the same flag rule as on a single network.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PipeNetworks
    {

        /// <summary>
        /// Written as repeated PipeNetwork children with no wrapper. A null array writes none, so
        /// callers should allow for null when reading.
        /// </summary>
        private PipeNetwork[] pipeNetworkField;

        private Feature[] featureField;

        private string descField;

        private string nameField;

        /// <summary>
        /// Written only while stateSpecified is true; otherwise the enum value here is ignored on
        /// output.
        /// </summary>
        private stateType stateField;

        private bool stateFieldSpecified;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("PipeNetwork")]
        public PipeNetwork[] PipeNetwork {
            get {
                return this.pipeNetworkField;
            }
            set {
                this.pipeNetworkField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            // A null desc writes no attribute; an empty string writes an empty one.
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            // Set to true by the serializer when a state attribute is read, so it tells an absent
            // state apart from the enum's zero value.
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
    }
}
