using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgCoordOperationParam
    {
        /// <summary>Gets or sets the name of the parameter.</summary>
        public string CoordOpParamName { get; set; }

        /// <summary>Gets or sets the code of the parameter.</summary>
        public int CoordOpParamCode { get; set; }
    }
}
