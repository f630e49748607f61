using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A catalogue record found by a <see cref="CswServer"/>.
    /// </summary>
    public class CswRecord
    {
        /// <summary>Gets or sets the identifier.</summary>
        public string Id { get; set; }

        /// <summary>Gets or sets the title.</summary>
        public string Title { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets the type.</summary>
        public string Type { get; set; }

        /// <summary>Gets the keywords.</summary>
        public IList<string> Keywords { get; } = new List<string>();

        /// <summary>Gets the resources (references and URIs).</summary>
        public IList<CswRecordResource> Resources { get; } = new List<CswRecordResource>();
    }
}
