/*
 * Groups crash history records and Feature elements under one Inframodel 3.0.1 element, which
 * XmlSerializer reads into a single mixed array.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public partial class CrashData {
        
        private object[] itemsField;
        
        /// <summary>
        /// On read, the element name picks the type of each entry. On write, each entry's runtime
        /// type picks its element name, so every entry must be a CrashHistory or a FeatureType, and
        /// any other type makes serialization fail. The two kinds keep their interleaved document
        /// order.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("CrashHistory", typeof(CrashHistory), Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <summary>
        /// A null Items suppresses both kinds of element at once.
        /// </summary>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
