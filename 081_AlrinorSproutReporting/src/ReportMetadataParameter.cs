using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>Serializable report metadata parameter.</summary>
    [DebuggerDisplay("{Name}")]
    public sealed class ReportMetadataParameter
    {
        // === Member Variables ===

        /// <summary>Holds the parameter's description.</summary>
        private string description;

        /// <summary>Holds the parameter's localized descriptions.</summary>
        private ReportMetadataLocalizedDescription[] localizedDescription;

        /// <summary>Holds the parameter's name.</summary>
        private string name;

        /// <summary>Holds the parameter's required indication.</summary>
        private bool required;

        /// <summary>Holds the parameter's type.</summary>
        private string type;

        // === Constructors ===

        /// <summary>Initializes a new instance of the <see cref="ReportMetadataParameter"/> class.</summary>
        public ReportMetadataParameter()
        {
        }

        // === Properties ===

        /// <summary>Gets or sets the parameter's description.</summary>
        [XmlAttribute("Description")]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                // Description, Name, Required and Type are all attributes on the Parameter
                // element, so each holds plain text only.
                this.description = value;
            }
        }

        /// <summary>Gets or sets the parameter's localized description.</summary>
        [XmlElement("LocalizedDescription")]
        public ReportMetadataLocalizedDescription[] LocalizedDescription
        {
            get
            {
                return this.localizedDescription;
            }

            set
            {
                // Each LocalizedDescription child element of a Parameter becomes one entry; with
                // none present the array may be null.
                this.localizedDescription = value;
            }
        }

        /// <summary>Gets or sets the parameter's name.</summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // DebuggerDisplay shows this Name, so a null name looks blank in the debugger.
                this.name = value;
            }
        }

        /// <summary>Gets or sets the parameter's required indication.</summary>
        [XmlAttribute("Required")]
        public bool Required
        {
            get
            {
                return this.required;
            }

            set
            {
                // Must be "true" or "false" in XML (also "1" or "0"); any other text fails
                // deserialization, and a missing attribute means false.
                this.required = value;
            }
        }

        /// <summary>Gets or sets the parameter's type.</summary>
        [XmlAttribute("Type")]
        public string Type
        {
            get
            {
                return this.type;
            }

            set
            {
                // Type is kept as free text; nothing here maps it to a .NET type.
                this.type = value;
            }
        }
    }
}
