using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgNamingSystem
    {
        /// <summary>Gets or sets the source.</summary>
        public string Source { get; set; }

        /// <summary>Gets or sets the address of the naming system.</summary>
        public string NamingSystemUrl { get; set; }

        /// <summary>Gets or sets the abbreviation.</summary>
        public string NameAbbreviation { get; set; }
    }
}
