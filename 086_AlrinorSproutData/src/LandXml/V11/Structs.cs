/*
 * Maps a Structs element: an optional Units child, then repeated Struct and Feature children. The
 * Units child carries either an Imperial or a Metric unit set, which gives the units for the
 * structures in the same group.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Structs
    {

        /// <summary>
        /// When null, no Units element is written. On read, it stays null if the input has none.
        /// </summary>
        private Units unitsField;

        /// <summary>
        /// Each entry becomes its own Struct element with no wrapper; array order is kept on write.
        /// </summary>
        private Struct[] structField;

        private Feature[] featureField;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute()]
        public Units Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Struct")]
        public Struct[] Struct {
            get {
                return this.structField;
            }
            set {
                this.structField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Feature {
            // Returns the stored array itself; a null value writes no Feature elements.
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
    }
}
