using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
  using Math = System.Math;

  /// <summary>
  /// Provides a generic tile source URL. Use the parameter {z},{x} and {y} to define tile level, x and y coordinate.
  /// </summary>
  public sealed class GenericTiledMapSource : TileSource
  {
    /// <summary>
    /// The request format; {z} and format specifiers {0},{1} and {2}; or simple formatting.
    /// </summary>
    private readonly string requestFormat;

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    private string name;

    /// <summary>
    /// Initializes a new instance of the <see cref="GenericTiledMapSource" /> class.
    /// </summary>
    /// <param name="mapName">Name of the map.</param>
    /// <param name="requestFormat">The request format; {z} and format specifiers {0},{1} and {2}; or simple formatting.</param>
    /// <param name="credentials">Credential to be used for decrypting data in case of encrypted data.</param>
    /// <exception cref="ArgumentNullException">
    /// mapName
    /// or
    /// requestFormat
    /// </exception>
    public GenericTiledMapSource(string mapName, string requestFormat, ICredentials credentials)
      : base(credentials)
    {
      // An empty string is rejected along with null, both reported as ArgumentNullException.
      if(string.IsNullOrEmpty(mapName))
      {
        throw new ArgumentNullException("mapName");
      }

      if(string.IsNullOrEmpty(requestFormat))
      {
        throw new ArgumentNullException("requestFormat");
      }

      this.Name = mapName;
      this.requestFormat = requestFormat;
      // Every generic source uses the shared Web Mercator reference, which bounds and tile lookup
      // below rely on.
      this.SpatialReference = Epsg3857SpatialReference.DefaultInstance;
    }

    /// <summary>
    /// Gets the name of this tile source.
    /// </summary>
    /// <value>The name.</value>
    public override string Name
    {
      get
      {
        return this.name;
      }

      protected set
      {
        this.name = value;
      }
    }

    /// <summary>
    /// Gets the service server.
    /// </summary>
    public override IServiceServer ServiceServer
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the Y axis of this tile source is inversed.
    /// </summary>
    /// <value><c>true</c> if this instance is y axis inversed; otherwise, <c>false</c>.</value>
    public override bool IsYAxisInversed
    {
      get
      {
        // Always true: the template row counts from the top, while tile definitions count from the
        // bottom, so FetchTile flips the row.
        return true;
      }
    }

    /// <summary>
    /// Fetches the tile for the given tile definition into the given stream
    /// </summary>
    /// <param name="tileDefinition">The tile definition.</param>
    /// <param name="targetStream">The target stream.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>
    /// True, if the tile was fetched successfully, false otherwise.
    /// </returns>
    /// <exception cref="System.OperationCanceledException">Thrown in case fetching of the tile has been canceled.</exception>
    public override async Task<bool> FetchTile(
      TileDefinition tileDefinition,
      Stream targetStream,
      CancellationToken cancellationToken)
    {
      // Format arguments are {0} zoom level, {1} column and {2} flipped row. A template with other
      // indices throws FormatException, and tileDefinition is dereferenced without a null check.
      return await base.FetchTile(
        targetStream,
        cancellationToken,
        string.Format(
          this.requestFormat.Replace("{z}", "{0}").Replace("{x}", "{1}").Replace("{y}", "{2}"),
          tileDefinition.ZoomLevel,
          tileDefinition.X,
          GenericTiledMapSource.GetPyramidYCoordinate(tileDefinition.ZoomLevel, tileDefinition.Y))
        );
    }

    /// <summary>
    /// Gets the relative position of the given tile compared to the resulting rectangle tile grid.
    /// </summary>
    /// <param name="tileDefinition">The tile definition.</param>
    /// <param name="rowMin">The row minimum.</param>
    /// <param name="rowMax">The row maximum.</param>
    /// <param name="colMin">The col minimum.</param>
    /// <param name="colMax">The col maximum.</param>
    /// <param name="relTileX">The relative tile x.</param>
    /// <param name="relTileY">The relative tile y.</param>
    public override void GetRelativePosition(TileDefinition tileDefinition, int rowMin, int rowMax, int colMin, int colMax, out int relTileX, out int relTileY)
    {
      // Despite the names, the column offset is measured from rowMin and the row offset from
      // colMax; callers must pass bounds in this order. The results are in pixels, for example
      // column 5 with rowMin 3 and tile size 256 gives 512.
      relTileX = (tileDefinition.X - rowMin) * tileDefinition.TileSize;
      // Subtracting from the maximum puts higher bottom-based rows nearer the top of the image,
      // e.g. colMax 7, Y 5, size 256 gives 512.
      relTileY = (colMax - tileDefinition.Y) * tileDefinition.TileSize;
    }

    /// <summary>
    /// Gets the bounds of the given tile definition.
    /// </summary>
    /// <param name="tileDefinition">The tile definition.</param>
    /// <returns>
    /// The bounds of the given tile definition.
    /// </returns>
    public override SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition)
    {
      return SpatialReference.GetTileBounds(tileDefinition);
    }

    /// <summary>
    /// Gets the tile definition for the given latitude / longitude and zoom level.
    /// </summary>
    /// <param name="latitude">The latitude.</param>
    /// <param name="longitude">The longitude.</param>
    /// <param name="zoomLevel">The zoom level.</param>
    /// <returns>
    /// The tile definition.
    /// </returns>
    public override TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel)
    {
      return SpatialReference.GetTileDefinition(latitude, longitude, zoomLevel, this);
    }

    /// <summary>
    /// Gets the pyramid y coordinate.
    /// </summary>
    /// <param name="zoomlevel">The zoomlevel.</param>
    /// <param name="y">The y.</param>
    /// <returns>The pyramid level y coordinate.</returns>
    private static int GetPyramidYCoordinate(int zoomlevel, int y)
    {
      // Mirrors the row within the 2^zoom rows of the level, e.g. zoom 3 gives 8 rows and row 2
      // becomes 8 - 1 - 2 = 5. The double result is exact for zoom levels small enough for the row
      // count to fit in an int.
      return (int)(Math.Pow(2, zoomlevel) - 1 - y);
    }
  }
}
