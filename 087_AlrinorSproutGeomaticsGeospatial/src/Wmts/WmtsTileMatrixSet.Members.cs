using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    public sealed partial class WmtsTileMatrixSet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WmtsTileMatrixSet"/> class.
        /// </summary>
        /// <param name="name">The name (identifier) of the tile matrix set.</param>
        public WmtsTileMatrixSet(string name)
        {
            this.name = name;
            this.tileMatrices = new SortedList<double, WmtsTileMatrix>();
        }
    }
}
