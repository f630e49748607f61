using System.Xml.Serialization;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>Serializable localized names.</summary>
    public sealed class ReportMetadataLocalizedName
    {
        // === Member Variables ===

        /// <summary>Holds the culture.</summary>
        private string culture;

        /// <summary>Holds the localized menu item.</summary>
        private string menuItem;

        /// <summary>Holds the localized tool tip.</summary>
        private string toolTip;

        /// <summary>Holds the localized name.</summary>
        private string name;

        // === Constructors ===

        /// <summary>Initializes a new instance of the <see cref="ReportMetadataLocalizedName"/> class.</summary>
        public ReportMetadataLocalizedName()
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
                // Culture, MenuItem and ToolTip come from attributes on the LocalizedName element,
                // while the name itself is its text.
                this.culture = value;
            }
        }

        /// <summary>Gets or sets the localized menu item.</summary>
        [XmlAttribute("MenuItem")]
        public string MenuItem
        {
            get
            {
                return this.menuItem;
            }

            set
            {
                // A missing attribute leaves null rather than falling back to the report's own
                // MenuItem.
                this.menuItem = value;
            }
        }

        /// <summary>Gets or sets the localized tool tip.</summary>
        [XmlAttribute("ToolTip")]
        public string ToolTip
        {
            get
            {
                return this.toolTip;
            }

            set
            {
                this.toolTip = value;
            }
        }

        /// <summary>Gets or sets the localized name.</summary>
        [XmlText]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // XmlText binds the element's text content; an element with no text leaves this
                // null.
                this.name = value;
            }
        }
    }
}
