/*
 * Maps one bridge element of an Inframodel 3.0.1 document to and from XML through XmlSerializer.
 * Nested Feature elements go into Items, and the station range, width and project type become
 * attributes. Each value-typed attribute has a bool flag: the serializer reads the flag on write
 * and sets it on read. An attribute is emitted only when its flag is true, and a missing attribute
 * leaves its flag false. Code that builds an instance must therefore set both the value and its
 * flag.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public partial class BridgeElement {
        
        /// <summary>
        /// Holds the Feature children in document order; null means none were read and none will be
        /// written.
        /// </summary>
        private FeatureType[] itemsField;
        
        private double staStartField;
        
        /// <summary>
        /// Without this flag, a default staStart of 0.0 could not be told apart from an attribute
        /// that was absent in the input.
        /// </summary>
        private bool staStartFieldSpecified;
        
        private double staEndField;
        
        private bool staEndFieldSpecified;
        
        private double widthField;
        
        private bool widthFieldSpecified;
        
        private bridgeProjectType projectTypeField;
        
        private bool projectTypeFieldSpecified;
        
        /// <summary>
        /// Order=0 fixes where the Feature elements sit in the element sequence. Once one element
        /// member carries an Order, the serializer requires an Order on every element member, so
        /// any new element member here needs one too.
        /// </summary>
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
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        /// <summary>
        /// Follows the Specified naming that XmlSerializer looks for: setting staStart to 12.5
        /// while this stays false writes no staStart attribute at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// An enum attribute is written as the XML name of its enum member, and an input value that
        /// matches no member makes deserialization fail.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public bridgeProjectType projectType {
            get {
                return this.projectTypeField;
            }
            set {
                this.projectTypeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool projectTypeSpecified {
            get {
                return this.projectTypeFieldSpecified;
            }
            set {
                this.projectTypeFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Has no setter and follows the array reference. Any non-null array counts as specified,
        /// even an empty one, but an empty array still writes no Feature elements because they are
        /// not wrapped in a container element.
        /// </summary>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
