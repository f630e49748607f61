using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Net;

using NLog;
using Alrinor.Sprout.Geometry;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
  /// <summary>
  /// Provides an interface for (online) tile sources.
  /// </summary>
  public abstract partial class TileSource : ITileSource
  {
    /// <summary>
    /// The web request timeout [ms].
    /// </summary>
    protected const int WebRequestTimeout = 10000;

    /// <summary>
    /// The logger.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The credentials.
    /// </summary>
    private readonly ICredentials credentials;

    /// <summary>
    /// The spatial reference.
    /// </summary>
    private ISpatialReference spatialReference;

    /// <summary>
    /// Gets a value indicating whether the Y axis of this tile source is inversed.
    /// </summary>
    /// <value><c>true</c> if this instance is y axis inversed; otherwise, <c>false</c>.</value>
    public abstract bool IsYAxisInversed { get; }

    /// <summary>
    /// Gets the name of this tile source.
    /// </summary>
    /// <value>The name.</value>
    public abstract string Name { get; protected set; }

    /// <summary>
    /// Gets the service server.
    /// </summary>
    /// <value>The service server.</value>
    public abstract IServiceServer ServiceServer { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="TileSource"/> class.
    /// </summary>
    /// <param name="credentials">The credentials.</param>
    protected TileSource(ICredentials credentials)
    {
      // Stored as given, possibly null, and attached to every request this source sends.
      this.credentials = credentials;
    }

    /// <summary>
    /// Gets or sets the spatial reference.
    /// </summary>
    /// <value>The spatial reference.</value>
    public ISpatialReference SpatialReference
    {
      get
      {
        return this.spatialReference;
      }

      protected set
      {
        this.spatialReference = value;
      }
    }

    /// <summary>
    /// Fetches the tile for the given tile definition into the given str
    /// </summary>
    /// <param name="tileDefinition">The tile definition.</param>
    /// <param name="targetStream">The target stream.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <exception cref="System.ArgumentNullException">
    /// <paramref>
    ///   <name>tileDefinition</name>
    /// </paramref>
    /// ;            The value cannot be null.
    /// </exception>
    /// <exception cref="OperationCanceledException">Thrown in case fetching of the tile has been canceled.</exception>
    /// <returns>
    /// True, if the tile was fetched successfully, false otherwise.
    /// </returns>
    public abstract Task<bool> FetchTile(
      TileDefinition tileDefinition,
      Stream targetStream,
      CancellationToken cancellationToken);

    /// <summary>
    /// Gets the feature information for the given tile definition and wgs 84 coordinates. Null if no information available.
    /// </summary>
    /// <param name="serviceLayer">The service layer.</param>
    /// <param name="tileDefinition">The tile definition.</param>
    /// <param name="wgs84Latitude">The WGS84 latitude.</param>
    /// <param name="wgs84Longitude">The WGS84 longitude.</param>
    /// <param name="webFeatureInfoKind">Kind of the web feature information.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>
    /// The feature information object
    /// </returns>
    public virtual Task<object> GetFeatureInfo(IServiceLayer serviceLayer, TileDefinition tileDefinition, double wgs84Latitude, double wgs84Longitude, WebFeatureInfoKind webFeatureInfoKind, CancellationToken cancellationToken)
    {
      // Returns a completed task with a null result; overriding sources supply real information.
      return Task.FromResult<object>(null);
    }

    /// <summary>
    /// Fetches the tile for the given URI into the given stream.
    /// </summary>
    /// <param name="targetStream">The target stream.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <param name="requestUri">The request URI.</param>
    /// <exception cref="OperationCanceledException">Thrown in case fetching of the tile has been canceled before the request was sent.</exception>
    /// <returns>
    /// True, if the tile was fetched successfully, false otherwise.
    /// </returns>
    protected virtual async Task<bool> FetchTile(Stream targetStream, CancellationToken cancellationToken, string requestUri)
    {
      bool result = false;

      // The URI constructor throws here, outside the try below, so a malformed request string
      // surfaces as an exception instead of a false result.
      var request = WebRequest.Create(new Uri(requestUri));
      request.Credentials = this.credentials;
      // Cancellation is checked before any network traffic starts, so a cancelled request never
      // reaches the server.
      cancellationToken.ThrowIfCancellationRequested();
      // Applies to the synchronous GetResponse call; the asynchronous call awaited below is bounded
      // by aborting the request when the same timeout elapses or the token is cancelled.
      request.Timeout = TileSource.WebRequestTimeout;

      try
      {
        using(var timeoutSource = new CancellationTokenSource(TileSource.WebRequestTimeout))
        using(var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutSource.Token))
        using(var abortRegistration = linkedSource.Token.Register(request.Abort))
        using(var response = await request.GetResponseAsync())
        {
          abortRegistration.Dispose();
          // A second check after the response arrives lets cancellation during the round trip skip
          // copying the body.
          cancellationToken.ThrowIfCancellationRequested();

          // A text content type is treated as a server error page rather than an image, so the
          // result stays false and nothing is written to the target stream.
          if(response.ContentType.StartsWith("text/"))
          {
            string errorMessage = response.ContentType;
            // The content type is passed as a format argument, but the message has no placeholder,
            // so only the fixed text is logged.
            TileSource.Logger.Debug("Got error message instead of image: ", errorMessage);
          }
          else
          {
            // Set before the copy so that an exception thrown by CopyTo is caught below and resets
            // the result to false; the target stream may then hold a partial tile.
            result = true;

            using(var responseStream = response.GetResponseStream())
            {
              if(responseStream != null)
              {
                // The copy is synchronous and ignores the cancellation token, so a large body is
                // copied in full once started.
                responseStream.CopyTo(targetStream);
              }
              else
              {
                result = false;
              }
            }
          }

          // Redundant with the using block, which disposes the response; kept harmless because
          // closing twice does not throw.
          response.Close();
        }
      }
      catch(WebException e)
      {
        result = false;
        TileSource.Logger.Debug(e, "Exception while fetching tile from: ");
      }
      catch(Exception e)
      {
        result = false;
        TileSource.Logger.Debug(e, "Exception while fetching tile from: ");
      }

      return result;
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
    public abstract void GetRelativePosition(TileDefinition tileDefinition, int rowMin, int rowMax, int colMin, int colMax, out int relTileX, out int relTileY);

    /// <summary>
    /// Gets the bounds of the given tile definition.
    /// </summary>
    /// <param name="tileDefinition">The tile definition.</param>
    /// <exception cref="System.ArgumentNullException">
    /// <paramref>
    ///   <name>tileDefinition</name>
    /// </paramref>
    /// ;            The value cannot be null.
    /// </exception>
    /// <returns>
    /// The bounds of the given tile definition.
    /// </returns>
    public abstract SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition);

    /// <summary>
    /// Gets the tile definition for the given latitude / longitude and zoom level.
    /// </summary>
    /// <param name="latitude">The latitude.</param>
    /// <param name="longitude">The longitude.</param>
    /// <param name="zoomLevel">The zoom level.</param>
    /// <exception cref="System.ArgumentNullException"><paramref><name>zoomLevel</name></paramref>;            The value cannot be null.</exception>
    /// <returns>
    /// The tile definition.
    /// </returns>
    public abstract TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel);
  }
}
