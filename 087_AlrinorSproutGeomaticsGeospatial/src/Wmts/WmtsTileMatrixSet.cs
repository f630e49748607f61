using System.Collections.Generic;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    /// <summary>
    /// Represents a tile matrix set for a web map tile service (WMTS).
    /// </summary>
    public sealed partial class WmtsTileMatrixSet
    {
        /// <summary>
        /// Official estimation of the pixel size for the rendering engines (OGC).
        /// </summary>
        public const double StandardizedRenderingPixelSize = 0.00028;

        private string crsCode;				                                 /**<The spatial reference (SRS) code.**/
        private string description;			                                 /**<The description.**/
        private GeographicBoundingBox geographicBoundingBox; 	             /**<The WGS84 geographic bounding box used when querying for tiles.**/
        private string name;					                               /**<The name of the tile matrix set.**/
        private readonly SortedList<double, WmtsTileMatrix> tileMatrices;    /**<List of tile matrices in this tile matrix set.**/
        private string title;					                               /**<The title of the tile matrix set.**/

        /// <summary>
        /// Gets or sets the spatial reference code for this tile matrix set.
        /// </summary>
        public string CrsCode
        {
            get { return crsCode; }
            set { crsCode = value; }
        }

        /// <summary>
        /// Gets or sets the description of this tile matrix set.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets the WGS84 geographic bounding box for this WMTS to be used when querying for tiles.
        /// </summary>
        public GeographicBoundingBox GeographicBoundingBox
        {
            get { return geographicBoundingBox; }
            set { geographicBoundingBox = value; }
        }

        /// <summary>
        /// Gets or sets the named of this tile matrix set.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets the sorted list of tile matrices for this tile matrix set.
        /// </summary>
        public SortedList<double, WmtsTileMatrix> TileMatrices
        {
            get { return tileMatrices; }
        }

        /// <summary>
        /// Gets or sets the title of this tile matrix set.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Adds a tile matrix to this tile matrix set with a scale denominator key.
        /// Unable to insert tile matrices with NaN scale denominators.
        /// </summary>
        /// <param name="wmtsTileMatrix">The tile matrix to be added to this tile matrix set.</param>
        public void AddTileMatrix(WmtsTileMatrix wmtsTileMatrix)
        {
            // A null matrix is ignored rather than rejected.
            if (wmtsTileMatrix == null)
                return;

            // A NaN key would break the ordering the sorted list relies on, so such matrices are
            // dropped silently.
            if (double.IsNaN(wmtsTileMatrix.ScaleDenominator))
                return;

            // Matrices are keyed by scale denominator, so a second matrix with the same
            // denominator goes through TryAdd rather than replacing the first.
            TileMatrices.TryAdd(wmtsTileMatrix.ScaleDenominator, wmtsTileMatrix);
        }

        /// <summary>
        /// Attempts to retrieve the tile matrix from this tile matrix set based on the resolution.
        /// </summary>
        /// <param name="resolution">The resolution of the tile matrix to retrieve.</param>
        /// <param name="zoomLevel">The zoom level of the recognized resolution.</param>
        /// <param name="wmtsTileMatrix">The tile matrix for the tile matrix set.</param>
        /// <returns>True if the tile matrix was retrieved, or false otherwise.</returns>
        public bool TryGetWmtsTileMatrix(double resolution, out int zoomLevel, out WmtsTileMatrix wmtsTileMatrix)
        {
            zoomLevel = -1;
            wmtsTileMatrix = null;

            // An empty set returns false with zoomLevel -1 and a null matrix. Any other input
            // returns true.
            if (TileMatrices.Count == 0)
                return false;

            // Resolution is turned into a scale denominator by dividing by the 0.28 mm standard
            // pixel; for example, 0.28 map units per pixel gives 1000.
            double scaleDenominator = resolution / StandardizedRenderingPixelSize;
            wmtsTileMatrix = TileMatrices.Values[0];
            // The list is in ascending scale denominator order, so zoomLevel is the index in that
            // order. The loop stops at the first matrix whose denominator is at or above the target.
            // For keys 500 and 2000 with a target of 1000, it picks 2000 with zoomLevel 1.
            foreach (var wmtsTileMatrixKeyValue in TileMatrices)
            {
                wmtsTileMatrix = wmtsTileMatrixKeyValue.Value;
                zoomLevel++;
                if (wmtsTileMatrixKeyValue.Key >= scaleDenominator)
                    break;
            }

            // The method always succeeds once a matrix exists, even if the resolution is far
            // outside every level.
            return true;
        }

        /// <summary>
        /// Checks if a given spatial reference system (SRS)/coordinate reference system (CRS) is supported.
        /// </summary>
        /// <param name="crsCode">The spatial reference code to check.</param>
        /// <returns>True if the given spatial reference system (SRS) code is supported, or false otherwise.</returns>
        public bool SupportsCrsCode(string crsCode)
        {
            // This is a case-insensitive suffix match, so a stored code of EPSG:3857 accepts both
            // 3857 and epsg:3857.
            return CrsCode.EndsWith(crsCode, System.StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
