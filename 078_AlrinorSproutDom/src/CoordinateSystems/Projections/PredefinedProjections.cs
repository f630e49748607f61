/*
 * Wraps a list of PredefinedProjection objects. XmlSerializer maps each one to a repeated
 * "projection" child element directly under this element, with no wrapper element.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    public sealed class PredefinedProjections
    {
        // Properties:
        [XmlElement("projection")]
        public PredefinedProjection[] PredefinedProjection
        {
            get => predefinedProjection;
            set => predefinedProjection = value;
        }

        // Fields:
        private PredefinedProjection[] predefinedProjection;

        // Constructors:
        public PredefinedProjections() { }
    }
}
