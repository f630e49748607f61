using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgAlias
    {
        /// <summary>Gets or sets how the alias was constructed.</summary>
        public string AliasConstruct { get; set; }

        /// <summary>Gets or sets the source of the alias.</summary>
        public string AliasSource { get; set; }

        /// <summary>Gets or sets the version (history code) the alias was introduced in.</summary>
        public int VersionHistoryCode { get; set; }
    }
}
