/*
 * Holds exactly one unit set in a single object-typed Item. On read, the element name Imperial or
 * Metric picks the type that is created. On write, the runtime type of Item picks the element
 * name.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Units
    {

        /// <summary>
        /// Any value other than an Imperial or Metric instance makes serialization fail, and null
        /// writes no child element.
        /// </summary>
        private object itemField;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Imperial", typeof(Imperial))]
        [global::System.Xml.Serialization.XmlElementAttribute("Metric", typeof(Metric))]
        public object Item {
            get {
                // Callers must check the runtime type, Imperial or Metric, before using the unit
                // fields.
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
