/*
 * Maps a localized projection name to XML: the element text becomes Name and the culture attribute
 * becomes Culture. IsNeutral is not serialized, and it is overridden only by the neutral subtype.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    public class ProjectionName
    {
        // Properties:
        [XmlAttribute("culture")]
        public string Culture
        {
            get => culture;
            set => culture = value;
        }

        [XmlIgnore]
        public virtual bool IsNeutral => false;

        [XmlText]
        public string Name
        {
            get => name;
            set => name = value;
        }

        // Fields:
        private string culture;
        private string name;

        // Constructors:
        public ProjectionName() { }
    }
}
