namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A resource (reference or URI) of a <see cref="CswRecord"/>.
    /// </summary>
    public class CswRecordResource
    {
        /// <summary>Gets or sets the name (or scheme).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the address.</summary>
        public string Url { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets the protocol.</summary>
        public string Protocol { get; set; }
    }
}
