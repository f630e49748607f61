using System.Xml.Serialization;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>Serializable report metadata parameters.</summary>
    public sealed class ReportMetadataParameters
    {
        // === Member Variables ===

        /// <summary>Holds the report's parameters.</summary>
        private ReportMetadataParameter[] parameters;

        // === Constructors ===

        /// <summary>Initializes a new instance of the <see cref="ReportMetadataParameters"/> class.</summary>
        public ReportMetadataParameters()
        {
            // Starts as an empty array; the serializer replaces it, with null when a Parameters
            // element has no Parameter children (ReportDescription reads null as no parameters).
            this.Parameters = new ReportMetadataParameter[0];
        }

        // === Properties ===

        /// <summary>Gets or sets the parameters.</summary>
        [XmlElement("Parameter")]
        public ReportMetadataParameter[] Parameters
        {
            get
            {
                return this.parameters;
            }

            set
            {
                // A caller may still set null here, so the empty-array default is not guaranteed
                // after construction.
                this.parameters = value;
            }
        }
    }
}
