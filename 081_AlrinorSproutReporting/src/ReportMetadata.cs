using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>Serializable report metadata.</summary>
    [XmlRoot("ReportMetadata", Namespace = "http://alrinor-geosystems.com/sprout/schema/reportmetadata-1.0")]
    [DebuggerDisplay("{Name}")]
    public sealed class ReportMetadata
    {
        // === Member Variables ===

        /// <summary>Holds the report's category.</summary>
        private string category;

        /// <summary>Holds the report's localized names.</summary>
        private ReportMetadataLocalizedName[] localizedNames;

        /// <summary>Holds the report's name.</summary>
        private string name;

        /// <summary>Holds the report's menu item.</summary>
        private string menuItem;

        /// <summary>Holds the report's parameters.</summary>
        private ReportMetadataParameters parameters;

        /// <summary>Holds the report's priority.</summary>
        private int priority;

        /// <summary>Holds the report's order.</summary>
        private int order;

        /// <summary>Holds the report's tool tip.</summary>
        private string toolTip;

        // === Properties ===

        /// <summary>Gets or sets the report's category.</summary>
        [XmlElement("Category")]
        public string Category
        {
            get
            {
                return this.category;
            }

            set
            {
                // Category, Name, MenuItem and ToolTip are stored as given with no checks; a
                // missing XML element leaves them null.
                this.category = value;
            }
        }

        /// <summary>Gets or sets the report's localized names.</summary>
        [XmlElement("LocalizedName")]
        public ReportMetadataLocalizedName[] LocalizedNames
        {
            get
            {
                return this.localizedNames;
            }

            set
            {
                // XmlElement on an array maps each repeated LocalizedName element directly under
                // ReportMetadata to one entry, with no wrapping element; with none present the
                // property may stay null.
                this.localizedNames = value;
            }
        }

        /// <summary>Gets or sets the report's name.</summary>
        [XmlElement("Name")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>Gets or sets the report's menu item.</summary>
        [XmlElement("MenuItem")]
        public string MenuItem
        {
            get
            {
                return this.menuItem;
            }

            set
            {
                this.menuItem = value;
            }
        }

        /// <summary>Gets or sets the report's parameters.</summary>
        [XmlElement("Parameters")]
        public ReportMetadataParameters Parameters
        {
            get
            {
                return this.parameters;
            }

            set
            {
                // Stays null when the XML has no Parameters element, so readers must check before
                // using Parameters.Parameters.
                this.parameters = value;
            }
        }

        /// <summary>Gets or sets the report's priority.</summary>
        [XmlElement("Priority")]
        public int Priority
        {
            get
            {
                return this.priority;
            }

            set
            {
                // A missing Priority element leaves 0; a value that is not an integer makes
                // deserialization fail.
                this.priority = value;
            }
        }

        /// <summary>Gets or sets the report's order.</summary>
        [XmlElement("Order")]
        public int Order
        {
            get
            {
                return this.order;
            }

            set
            {
                // Order defaults to 0 as well, so reports that give none are tied at that value.
                this.order = value;
            }
        }

        /// <summary>Gets or sets the report's tool tip.</summary>
        [XmlElement("ToolTip")]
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
    }
}
