using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgVersionHistory
    {
        /// <summary>Gets or sets the accuracy of the version date.</summary>
        public string VersionDateAccuracy { get; set; }

        /// <summary>Gets or sets the description of the version.</summary>
        public string VersionDescription { get; set; }
    }
}
