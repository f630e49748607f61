using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgChange
    {
        /// <summary>Gets or sets the identifier of the change.</summary>
        public string Id { get; set; }

        /// <summary>Gets or sets the description of the change.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets the reference of the change request.</summary>
        public string Reference { get; set; }

        /// <summary>Gets or sets the document the change came from.</summary>
        public string FromDocument { get; set; }

        /// <summary>Gets or sets the document the change went to.</summary>
        public string ToDocument { get; set; }

        /// <summary>Gets or sets the date the change was closed.</summary>
        public DateTime ClosedDate { get; set; }
    }
}
