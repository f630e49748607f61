using System;
using System.Collections.Generic;
using Alrinor.Sprout.Diagnostics;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    using Math = System.Math;

    /// <summary>
    /// Provides tools for querying and caching tile sets based on the tile server capabilities.
    /// </summary>
    public abstract class TileUtil
    {
        /// <summary>
        /// The maximum detail level supported by the tiles.
        /// </summary>
        public const int MaxDetailLevel = 19;

        private static readonly NLog.Logger Logger = EventLogging.GetLogger<TileUtil>();

        /// <summary>
        /// Gets tiles needed to fill the bounding area between two tiles.
        /// </summary>
        /// <param name="startTile">Start tile.</param>
        /// <param name="endTile">End tile.</param>
        public static List<TileDefinition> GetIntermediateTiles(TileDefinition startTile, TileDefinition endTile)
        {
            if (startTile == null)
                throw new ArgumentNullException(nameof(startTile));

            if (endTile == null)
                throw new ArgumentNullException(nameof(endTile));

            List<TileDefinition> intermediateTiles = new List<TileDefinition>();

            // Ordering the corners lets either tile be any corner; equal corners yield one tile.
            int lowestX = Math.Min(startTile.X, endTile.X);
            int highestX = Math.Max(startTile.X, endTile.X);
            int lowestY = Math.Min(startTile.Y, endTile.Y);
            int highestY = Math.Max(startTile.Y, endTile.Y);

            // Produces (highestX - lowestX + 1) * (highestY - lowestY + 1) tiles, column by
            // column, e.g. corners (2,5) and (4,6) give 6 tiles.
            for (int x = lowestX; x <= highestX; x++)
            {
                for (int y = lowestY; y <= highestY; y++)
                {
                    // Every tile takes the zoom level and tile source of startTile and a size of
                    // 256.
                    intermediateTiles.Add(new TileDefinition(startTile.ZoomLevel, x, y, startTile.TileSource, 256));
                }
            }

            return intermediateTiles;
        }

        /// <summary>
        /// Gets the optimal detail level for viewport size and zoom level
        /// </summary>
        /// <param name="bounds">The geographic bounds of the viewport</param>
        /// <param name="viewportWidth">The horizontal viewport size</param>
        /// <param name="viewportHeight">The vertical viewport size</param>
        /// <param name="scale">The current map scale</param>
        /// <param name="maxTiles">Tile count limit</param>
        /// <remarks>
        /// Calculation is based on the following assumptions
        /// - tile size is 256 x 256 px
        /// - map is viewed from above
        /// - viewport size is defined in pixels
        /// - map scale is given as the width of one degree of longitude in pixels
        /// </remarks>
        public static int GetOptimalDetailLevel(GeographicBoundingBox bounds, int viewportWidth, int viewportHeight, double scale, int maxTiles)
        {
            if (bounds == null)
                throw new ArgumentNullException(nameof(bounds));

            // the height of the bounds as if it were on the equator
            var normalizedHeight = (bounds.NorthBoundLatitude - bounds.SouthBoundLatitude) * scale;

            // the width of the bounds
            var normalizedWidth = (bounds.EastBoundLongitude - bounds.WestBoundLongitude) * scale;

            // A zero-height or zero-width area has no usable level, reported as -1.
            if (MathPrecision.AlmostZero(normalizedHeight))
                return -1;

            if (MathPrecision.AlmostZero(normalizedWidth))
                return -1;

            // Fraction of the world span covered, e.g. 90 degrees at scale 1 gives 0.25.
            var longitudeRange = normalizedWidth / 360.0;

            var latitudeRange = normalizedHeight / 180.0;

            // the number of tile columns needed to fill the viewport 
            var columns = (int)Math.Ceiling(viewportWidth / 256.0 + 1);

            // the number of tile rows needed to fill the viewport
            var rows = (int)Math.Ceiling(viewportHeight / 256.0 + 1);

            Logger.Debug("Tile layout requirements: Columns = {0}; Rows = {1}", columns, rows);

            // Level at which the covered span holds about that many tiles; the -1 reflects the
            // 2^(level+1) columns per level, e.g. 4 columns over 0.25 gives log2(16) - 1 = 3.
            var longitudeDetail = Math.Log(columns / longitudeRange, 2) - 1;
            var latitudeDetail = Math.Log(rows / latitudeRange, 2) - 1;

            // level of detail
            int detailLevel = (int)Math.Ceiling(Math.Max(longitudeDetail, latitudeDetail));

            int iterations = 0;
            while (true)
            {
                // at one level the earth is split up in 2^(detailLevel + 1) columns and 2^detailLevel rows
                var tileColumns = 1 << (detailLevel + 1);
                // The added row and column allow for the area straddling tile edges.
                var tileRows = (int)Math.Ceiling((1 << detailLevel) * latitudeRange) + 1;
                var numberOfTiles = ((int)Math.Ceiling(tileColumns * longitudeRange) + 1) * tileRows;

                // Too many tiles steps the level down until the count fits maxTiles.
                if (numberOfTiles > maxTiles)
                {
                    Logger.Debug("Too many tiles at detail level {0}: Tiles = {1}", detailLevel, numberOfTiles);
                    detailLevel--;
                }
                else
                {
                    // Clamping happens after the count check, so the logged count belongs to the
                    // unclamped level.
                    if (detailLevel > MaxDetailLevel)
                        detailLevel = MaxDetailLevel;

                    Logger.Debug("Optimal Detail Level: Level = {0} - Tiles = {1}", detailLevel, numberOfTiles);

                    // After any adjustment the first fitting level is final, so a lowered level is
                    // never raised again.
                    if (iterations > 0)
                        return detailLevel;

                    if (detailLevel == MaxDetailLevel)
                        return detailLevel;

                    // Using at most half the budget allows one step up, since each level roughly
                    // quadruplies the tile count.
                    if (numberOfTiles > maxTiles / 2.0)
                        return detailLevel;

                    detailLevel++;
                }

                iterations++;
            }
        }
    }
}
