/*
 * Maps one PipeNetwork element to an object for XmlSerializer. It holds a child Structs element
 * and a child Pipes element, any number of Feature elements, and descriptive attributes. String
 * attributes left null are left out on write. pipeNetType has no flag and is always written. state
 * is written only while stateSpecified is true.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PipeNetwork
    {

        /// <summary>
        /// Holds the network's structures together with their unit set. When null, no Structs
        /// element is written.
        /// </summary>
        private Structs structsField;

        private Pipes pipesField;

        /// <summary>
        /// Each entry becomes its own Feature element directly under PipeNetwork, with no wrapper
        /// element. The field stays null until a caller or the reader assigns an array.
        /// </summary>
        private Feature[] featureField;

        private string nameField;

        /// <summary>
        /// Written even when never set, as the enum's zero value, because no Specified flag goes
        /// with it.
        /// </summary>
        private pipeNetworkType pipeNetTypeField;

        /// <summary>
        /// Kept as the raw attribute text; nothing in this class looks up or checks the alignment
        /// it names.
        /// </summary>
        private string alignmentRefField;

        private string descField;

        private string oIDField;

        private stateType stateField;

        /// <summary>
        /// The serializer writes state only while this is true, and sets it to true when it reads a
        /// state attribute.
        /// </summary>
        private bool stateFieldSpecified;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute()]
        public Structs Structs {
            get {
                return this.structsField;
            }
            set {
                this.structsField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute()]
        public Pipes Pipes {
            get {
                return this.pipesField;
            }
            set {
                this.pipesField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Feature {
            // Returns the stored array itself, so edits to its elements show up in the object and
            // in the next write.
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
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
        public pipeNetworkType pipeNetType {
            get {
                return this.pipeNetTypeField;
            }
            set {
                this.pipeNetTypeField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string alignmentRef {
            get {
                return this.alignmentRefField;
            }
            set {
                this.alignmentRefField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            // Assigning state without setting stateSpecified to true leaves the attribute out of
            // the output.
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
            // Kept out of the XML by XmlIgnore; the serializer ties it to state by name.
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
    }
}
