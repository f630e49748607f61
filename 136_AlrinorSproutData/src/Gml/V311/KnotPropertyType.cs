/*
 * Wraps one knot. The constructor creates a new KnotType, so KnotSpecified is true and a Knot
 * child element is written unless Knot is set to null. With no element name given, the child takes
 * the property name Knot and the root takes the class name.
 */
namespace Alrinor.Sprout.Data.Gml.V311
{
    using System.Xml.Serialization;

    [XmlTypeAttribute(Namespace = "http://www.opengis.net/gml")]
    [XmlRootAttribute(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class KnotPropertyType
    {
        private KnotType knotField;

        public KnotPropertyType()
        {
            this.knotField = new KnotType();
        }

        [XmlElementAttribute(Order = 0)]
        public KnotType Knot
        {
            get
            {
                return this.knotField;
            }
            set
            {
                this.knotField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool KnotSpecified
        {
            get
            {
                return !object.Equals(this.knotField, null);
            }
        }
    }
}
