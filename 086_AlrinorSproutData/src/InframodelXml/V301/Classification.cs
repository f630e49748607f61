/*
 * Carries a functional classification over a start and end station, read from and written to
 * Inframodel 3.0.1 XML by XmlSerializer. Feature children collect in Items. The start, end and
 * functional class are attributes, each guarded by a flag that decides whether it is emitted on
 * write and records whether it was present on read.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public partial class Classification {
        
        private FeatureType[] itemsField;
        
        /// <summary>
        /// staStart and staEnd are independent: nothing here checks that the start precedes the
        /// end, or that either one is set along with the other.
        /// </summary>
        private double staStartField;
        
        private bool staStartFieldSpecified;
        
        private double staEndField;
        
        private bool staEndFieldSpecified;
        
        /// <summary>
        /// When the attribute is absent, this field keeps the enum's default member, so check
        /// functionalClassSpecified before trusting the value.
        /// </summary>
        private functionalClassType functionalClassField;
        
        private bool functionalClassFieldSpecified;
        
        /// <summary>
        /// Each Feature element read is appended in document order; other child elements have no
        /// member here.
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
        public functionalClassType functionalClass {
            get {
                return this.functionalClassField;
            }
            set {
                this.functionalClassField = value;
            }
        }
        
        /// <summary>
        /// Must be set to true alongside functionalClass, or the class is left out of the output
        /// even though the property holds a value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool functionalClassSpecified {
            get {
                return this.functionalClassFieldSpecified;
            }
            set {
                this.functionalClassFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Computed from the array reference, so assigning null to Items is the only way to make it
        /// false.
        /// </summary>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
