/*
 * Describes a single knot as three ordered child elements: value, multiplicity and weight. The two
 * doubles are value types, so they always hold a number, while multiplicity is an optional string.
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
    public class KnotType
    {
        /// <summary>
        /// If never set, it stays 0.0 and is still written, because valueSpecified cannot become
        /// false; weight behaves the same way.
        /// </summary>
        private double valueField;

        /// <summary>
        /// Held as text for nonNegativeInteger, and left out of the XML while null, through
        /// multiplicitySpecified.
        /// </summary>
        private string multiplicityField;

        private double weightField;

        [XmlElementAttribute(Order = 0)]
        public double value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        [XmlElementAttribute(DataType = "nonNegativeInteger", Order = 1)]
        public string multiplicity
        {
            get
            {
                return this.multiplicityField;
            }
            set
            {
                this.multiplicityField = value;
            }
        }

        [XmlElementAttribute(Order = 2)]
        public double weight
        {
            get
            {
                return this.weightField;
            }
            set
            {
                this.weightField = value;
            }
        }

        /// <summary>
        /// object.Equals on a boxed double against null is always false, so this and
        /// weightSpecified are always true. Only multiplicitySpecified can turn an element off.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool valueSpecified
        {
            get
            {
                return !object.Equals(this.valueField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool multiplicitySpecified
        {
            get
            {
                return !object.Equals(this.multiplicityField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool weightSpecified
        {
            get
            {
                return !object.Equals(this.weightField, null);
            }
        }
    }
}
