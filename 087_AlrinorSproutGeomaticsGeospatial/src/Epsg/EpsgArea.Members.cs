using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgArea
    {
        /// <summary>Gets or sets the EPSG code of the area.</summary>
        public int EpsgCode { get; set; }

        /// <summary>Gets or sets the unit of measure code.</summary>
        public int UomCode { get; set; }
    }
}
