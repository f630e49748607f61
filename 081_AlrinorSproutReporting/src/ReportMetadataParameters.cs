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
            // Starts as an empty array so a Parameters element with no Parameter children still
            // gives a non-null array; the serializer may replace it when children are present.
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
