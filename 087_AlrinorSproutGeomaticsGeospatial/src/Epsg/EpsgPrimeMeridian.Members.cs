using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgPrimeMeridian
    {
        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the remark on the name.</summary>
        public string NameRemark { get; set; }

        /// <summary>Gets or sets the alias.</summary>
        public string NameAlias { get; set; }

        /// <summary>Gets or sets the abbreviation.</summary>
        public string NameAbbreviation { get; set; }
    }
}
