using System;
using System.Collections.Generic;
using Alrinor.Sprout.Utility;
using static Alrinor.Sprout.Geomatics.Geospatial.Constants;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    using Math = System.Math;

    /// <summary>
    /// Class EPSG4326SpatialReference.
    /// </summary>
    public class Epsg4326SpatialReference : SpatialReference
    {
        #region Fields

        // System.Lazy<T> will initialisation in a thread-safe manner.
        private static readonly Lazy<Epsg4326SpatialReference> DefaultInstanceField = new Lazy<Epsg4326SpatialReference>(() => new Epsg4326SpatialReference());

        private readonly IReadOnlyList<string> aliases = new List<string>{"WGS84 Web Mercator"};

        #endregion

        #region Properties

        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        /// <value>The instance.</value>
        public static ISpatialReference DefaultInstance => DefaultInstanceField.Value;


        /// <inheritdoc />
        public override IReadOnlyList<string> Aliases => aliases;

        /// <inheritdoc />
        public override string Authority => Defaults.GOOGLE;

        /// <inheritdoc />
        public override bool IsGeodetic => true;

        /// <inheritdoc />
        public override string Name => "WGS84 Web Mercator";

        #endregion

        #region Methods

        /// <summary>
        /// Returns the axis aligned tile bounds in the spatial reference.
        /// </summary>
        /// <param name="tileX">The tile x.</param>
        /// <param name="tileY">The tile y.</param>
        /// <param name="zoom">The zoom.</param>
        /// <returns>SpatialBoundingBox.</returns>
        public override SpatialBoundingBox GetTileBounds(int tileX, int tileY, int zoom)
        {
            // Both parts are wrapped in Lazy, so no bounds are computed until a caller reads them.
            // The corner list then computes the box a second time rather than sharing it.
            return new SpatialBoundingBox(IsGeodetic, new Lazy<BoundingBox>(() => GetBoundingBox(tileX, tileY, zoom)),
                new Lazy<IReadOnlyList<IPoint3>>(() => GetWGS84Extends(tileX, tileY, zoom)));
        }

        /// <summary>
        /// Returns the bounds of the specified tile according to the tile scheme's defined reference system.
        /// </summary>
        /// <param name="tileDefinition">Tile definition</param>
        /// <returns>The bounding envelope for the tile</returns>
        public override SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition)
        {
            if (tileDefinition == null)
            {
                throw new ArgumentNullException(nameof(tileDefinition));
            }

            // zoomLevel, not Z, is passed as the zoom, so the column/row counts match
            // GetTileDefinition.
            return GetTileBounds(tileDefinition.X, tileDefinition.Y, tileDefinition.ZoomLevel);
        }

        /// <summary>
        /// Returns the definition of the tile inside this scheme containing the specified geographic position.
        /// </summary>
        /// <param name="latitude">The latitude of the geographic position</param>
        /// <param name="longitude">The longitude of the geographic position</param>
        /// <param name="zoomLevel">The zoom level to search at</param>
        /// <param name="tileSource">TIle source</param>
        /// <returns>Definition for found tile</returns>
        public override TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel, ITileSource tileSource)
        {
            if (tileSource == null)
            {
                throw new ArgumentNullException(nameof(tileSource));
            }

            // The scheme has twice as many columns as rows: 360 degrees of longitude against 180
            // of latitude. Each tile is then square in degrees. At zoom 0 that is 2x1 tiles of 180
            // degrees each.
            int numCells = 1 << (zoomLevel + 1);
            int numRows = 1 << (zoomLevel);
            // Inputs are not clamped. Longitude 180 yields tileX == numCells, one past the last
            // column, and a negative zoom makes the shifts meaningless.
            int tileX = (int) Math.Floor(((longitude + 180) / 360) * numCells);
            // Rows count downward from the north edge, so the latitude fraction is flipped. At
            // zoom 1 (2 rows), latitude 45 gives floor(0.75*2)=1, so tileY = 2-1-1 = 0. Latitude
            // 90 yields -1.
            int tileY = numRows - (int) Math.Floor(((latitude + 90) / 180) * numRows) - 1;
            // Tiles are always 256 pixels here, whatever the tile source.
            return new TileDefinition(zoomLevel, tileX, tileY, tileSource, 256);
        }

        private BoundingBox GetBoundingBox(int tileX, int tileY, int zoom)
        {
            // Shift binds weaker than addition, so this is 1 << (zoom + 1), the same column count
            // as GetTileDefinition.
            int tilesOnRow = (1 << zoom + 1);

            int tilesOnCol = (1 << zoom);
            // Converts the top-down row index back to a bottom-up one, so south and north below
            // grow with the row. This is the inverse of the flip in GetTileDefinition.
            tileY = tilesOnCol - tileY - 1;

            // Example at zoom 1 (4 columns, 2 rows), tile (1, 0): west -90, east 0, row flipped to
            // 1, south 0, north 90.
            double west = (((double)tileX / (double)tilesOnRow) * 360.0) - 180.0;
            double south = (((double)tileY / (double)tilesOnCol) * 180.0) - 90.0;
            double east = ((double)(tileX + 1) / (double)tilesOnRow) * 360.0 - 180.0;
            double north = ((double)(tileY + 1) / (double)tilesOnCol) * 180.0 - 90.0;

            // X holds latitude and Y holds longitude: MinX/MaxX are south/north and MinY/MaxY are
            // west/east. GetWGS84Extends and the corner properties rely on this order.
            return new BoundingBox()
            {
                CrsCode = Name,
                MinY = west,
                MaxX = north,
                MinX = south,
                MaxY = east,
            };
        }

        private IReadOnlyList<IPoint3> GetWGS84Extends(int tileX, int tileY, int zoom)
        {
            var result = new List<IPoint3>(4);
            var bbox = GetBoundingBox(tileX, tileY, zoom);
            // Order must stay south-west, north-west, south-east, north-east. SpatialBoundingBox
            // reads the corners by index 0..3.
            result.Add(new Point3(bbox.MinX, bbox.MinY));
            result.Add(new Point3(bbox.MaxX, bbox.MinY));
            result.Add(new Point3(bbox.MinX, bbox.MaxY));
            result.Add(new Point3(bbox.MaxX, bbox.MaxY));
            return result;
        }

        #endregion
    }
}
