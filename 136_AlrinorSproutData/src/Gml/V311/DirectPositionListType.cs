/*
 * Holds a posList element: a list of coordinates kept as one raw text string, with optional
 * srsName, srsDimension and count attributes. Every value is a string and none is parsed or
 * compared here. Agreement between count, srsDimension and the numbers in Text is therefore left
 * to the code that builds or reads the object. Each Specified property is read-only and true when
 * its field is non-null, which is how null values stay out of the XML.
 */
namespace Alrinor.Sprout.Data.Gml.V311
{
    using System.Xml.Serialization;

    [XmlTypeAttribute(Namespace = "http://www.opengis.net/gml")]
    [XmlRootAttribute("posList", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DirectPositionListType
    {
        private string srsNameField;

        /// <summary>
        /// positiveInteger values are kept as text, so a value like "3" is passed through
        /// unchanged; count below works the same way.
        /// </summary>
        private string srsDimensionField;

        private string countField;

        private string textField;

        [XmlAttributeAttribute(DataType = "anyURI")]
        public string srsName
        {
            get
            {
                return this.srsNameField;
            }
            set
            {
                this.srsNameField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "positiveInteger")]
        public string srsDimension
        {
            get
            {
                return this.srsDimensionField;
            }
            set
            {
                this.srsDimensionField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "positiveInteger")]
        public string count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }

        /// <summary>
        /// XmlText writes this string as the element's content, with no child elements. While it is
        /// null, TextSpecified is false and no content is written.
        /// </summary>
        [XmlTextAttribute()]
        public string Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool srsNameSpecified
        {
            get
            {
                return !object.Equals(this.srsNameField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool srsDimensionSpecified
        {
            get
            {
                return !object.Equals(this.srsDimensionField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool countSpecified
        {
            get
            {
                return !object.Equals(this.countField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool TextSpecified
        {
            get
            {
                return !object.Equals(this.textField, null);
            }
        }
    }
}
