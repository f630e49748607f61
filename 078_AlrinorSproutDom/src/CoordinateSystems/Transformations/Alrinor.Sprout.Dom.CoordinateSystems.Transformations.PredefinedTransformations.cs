/*
 * Wraps an array of PredefinedTransformation so that each entry serializes as a repeated
 * transformation child element.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System.Xml.Serialization;


    /// <summary>
    /// This is a wrapper to serialize Transformations as subelements.
    /// </summary>
    public sealed class PredefinedTransformations
    {

        private PredefinedTransformation[] predefinedTransformationField;

        /// <summary>
        /// No wrapping array element is used: each entry becomes its own transformation element
        /// directly under this object's element. The array is null when none appear.
        /// </summary>
        [XmlElement("transformation")]
        public PredefinedTransformation[] PredefinedTransformation
        {
            get
            {
                return this.predefinedTransformationField;
            }
            set
            {
                this.predefinedTransformationField = value;
            }
        }
    }
}
