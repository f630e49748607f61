using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// A coordinate system in which tiles are laid out.
    /// </summary>
    public interface ISpatialReference
    {
        /// <summary>Gets the aliases (codes) of the reference.</summary>
        IReadOnlyList<string> Aliases { get; }

        /// <summary>Gets the authority.</summary>
        string Authority { get; }

        /// <summary>Gets a value indicating whether the reference is geodetic.</summary>
        bool IsGeodetic { get; }

        /// <summary>Gets the name.</summary>
        string Name { get; }

        /// <summary>Gets or sets a value indicating whether the axis orientation is inverted.</summary>
        bool InvertAxisOrientation { get; set; }

        /// <summary>Gets the bounds covered by the geographic bounding box.</summary>
        SpatialBoundingBox GetBounds(GeographicBoundingBox geographicBoundingBox);

        /// <summary>Gets the bounds of a tile.</summary>
        SpatialBoundingBox GetTileBounds(int tileX, int tileY, int zoom);

        /// <summary>Gets the bounds of a tile.</summary>
        SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition);

        /// <summary>Gets the tile of the tile source that holds the position at the zoom level.</summary>
        TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel, ITileSource tileSource);

        /// <summary>Gets a value indicating whether the reference supports the CRS code.</summary>
        bool SupportsCode(string crsCode);
    }
}
