using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// A source of map tiles.
    /// </summary>
    public interface ITileSource
    {
        /// <summary>Gets a value indicating whether the Y axis of this tile source is inversed.</summary>
        bool IsYAxisInversed { get; }

        /// <summary>Gets the name.</summary>
        string Name { get; }

        /// <summary>Gets the service server.</summary>
        IServiceServer ServiceServer { get; }

        /// <summary>Gets the spatial reference.</summary>
        ISpatialReference SpatialReference { get; }

        /// <summary>Fetches the tile of the tile definition into the target stream.</summary>
        Task<bool> FetchTile(TileDefinition tileDefinition, Stream targetStream, CancellationToken cancellationToken);

        /// <summary>Gets the feature information at the WGS84 position.</summary>
        Task<object> GetFeatureInfo(IServiceLayer serviceLayer, TileDefinition tileDefinition, double wgs84Latitude, double wgs84Longitude, WebFeatureInfoKind webFeatureInfoKind, CancellationToken cancellationToken);

        /// <summary>Gets the position of the tile relative to the given rows and columns.</summary>
        void GetRelativePosition(TileDefinition tileDefinition, int rowMin, int rowMax, int colMin, int colMax, out int relTileX, out int relTileY);

        /// <summary>Gets the bounds of the tile.</summary>
        SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition);

        /// <summary>Gets the tile that holds the position at the zoom level.</summary>
        TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel);
    }
}
