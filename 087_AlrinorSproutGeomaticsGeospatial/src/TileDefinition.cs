using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Identifies one tile of a tile source: its zoom level, column (X), row (Y) and size in pixels.
    /// </summary>
    public class TileDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TileDefinition"/> class.
        /// </summary>
        public TileDefinition(int zoomLevel, int x, int y, ITileSource tileSource, int tileSize)
        {
            this.ZoomLevel = zoomLevel;
            this.X = x;
            this.Y = y;
            this.TileSource = tileSource;
            this.TileSize = tileSize;
        }

        /// <summary>Gets the zoom level.</summary>
        public int ZoomLevel { get; }

        /// <summary>Gets the tile column.</summary>
        public int X { get; }

        /// <summary>Gets the tile row.</summary>
        public int Y { get; }

        /// <summary>Gets the tile source.</summary>
        public ITileSource TileSource { get; }

        /// <summary>Gets the tile size in pixels.</summary>
        public int TileSize { get; }

        /// <summary>Gets a value indicating whether the definition holds no tile (no source or no size).</summary>
        public bool IsEmpty => this.TileSource == null || this.TileSize <= 0;

        /// <summary>Gets the north-west corner of the tile (WGS84); null without a tile source.</summary>
        public IPoint3 NorthWestCorner => this.TileSource?.GetTileBounds(this)?.NorthWestCorner;

        /// <summary>Gets the north-east corner of the tile (WGS84); null without a tile source.</summary>
        public IPoint3 NorthEastCorner => this.TileSource?.GetTileBounds(this)?.NorthEastCorner;

        /// <summary>Gets the south-west corner of the tile (WGS84); null without a tile source.</summary>
        public IPoint3 SouthWestCorner => this.TileSource?.GetTileBounds(this)?.SouthWestCorner;

        /// <summary>Gets the south-east corner of the tile (WGS84); null without a tile source.</summary>
        public IPoint3 SouthEastCorner => this.TileSource?.GetTileBounds(this)?.SouthEastCorner;

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is TileDefinition other && other.ZoomLevel == this.ZoomLevel && other.X == this.X && other.Y == this.Y
                   && other.TileSize == this.TileSize && Equals(other.TileSource, this.TileSource);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return ((this.ZoomLevel * 397 ^ this.X) * 397 ^ this.Y) * 397 ^ this.TileSize;
        }
    }
}
