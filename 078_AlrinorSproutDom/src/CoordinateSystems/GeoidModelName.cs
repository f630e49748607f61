/*
 * Carries a geoid model name and its culture for XML serialization, with the culture as the
 * "culture" attribute and the name as element text.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    using System.Xml.Serialization;

    public class GeoidModelName
    {
        private string culture;

        private string name;

        [XmlAttribute("culture")]
        public string Culture
        {
            get { return this.culture; }
            set { this.culture = value; }
        }

        /// <summary>
        /// Left out of XML; reports false unless a subclass overrides it.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsNeutral
        {
            get { return false; }
        }

        [XmlText]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
    }
}
