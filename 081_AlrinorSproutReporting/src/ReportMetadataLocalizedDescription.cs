using System.Xml.Serialization;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>Serializable localized descriptions.</summary>
    public sealed class ReportMetadataLocalizedDescription
    {
        // === Member Variables ===

        /// <summary>Holds the culture.</summary>
        private string culture;

        /// <summary>Holds the localized description.</summary>
        private string value;

        // === Constructors ===

        /// <summary>Initializes a new instance of the <see cref="ReportMetadataLocalizedDescription"/> class.</summary>
        public ReportMetadataLocalizedDescription()
        {
        }

        // === Properties ===

        /// <summary>Gets or sets the culture.</summary>
        [XmlAttribute("Culture")]
        public string Culture
        {
            get
            {
                return this.culture;
            }

            set
            {
                // Culture comes from an attribute and is stored as plain text; it is not checked
                // against known cultures.
                this.culture = value;
            }
        }

        /// <summary>Gets or sets the localized description.</summary>
        [XmlText]
        public string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                // XmlText takes the element's inner text as the description, so the element holds
                // no child elements.
                this.value = value;
            }
        }
    }
}
