using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgEllipsoid
    {
        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the remarks on the name.</summary>
        public string NameRemarks { get; set; }

        /// <summary>Gets or sets the alias.</summary>
        public string NameAlias { get; set; }

        /// <summary>Gets or sets the abbreviation.</summary>
        public string NameAbbreviation { get; set; }

        /// <summary>Gets or sets whether the semi-minor axis is given.</summary>
        public bool SemiMinorAxisDefined { get; set; }
    }
}
