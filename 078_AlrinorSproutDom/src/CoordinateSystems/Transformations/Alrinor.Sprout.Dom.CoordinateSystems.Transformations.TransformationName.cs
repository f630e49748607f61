/*
 * Holds one transformation name as element text with an optional culture attribute. IsNeutral lets
 * code that reads PredefinedTransformation.AllNames tell a subclass-marked neutral name apart from
 * the others.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A name for a transformation
    /// </summary>
    public class TransformationName
    {

        private string cultureField;

        private string nameField;

        /// <summary>
        /// Maps to the culture attribute. It is null when the attribute is absent.
        /// </summary>
        [XmlAttribute("culture")]
        public string Culture
        {
            get
            {
                return this.cultureField;
            }
            set
            {
                this.cultureField = value;
            }
        }

        /// <summary>
        /// Always false in this class. It is kept out of XML and is virtual so that a subclass can
        /// report true.
        /// </summary>
        [XmlIgnore()]
        public virtual bool IsNeutral
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The name is the element's text content, not a child element.
        /// </summary>
        [XmlText()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }
}
