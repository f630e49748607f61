/*
 * Serves map tiles from an ArcGIS map image server. The constructor builds a display name from the
 * server's enabled layers and the CRS code, picks a spatial reference for that code, and defers
 * creating an HTTP client that carries the server's ArcGIS credential. A tile request first builds
 * a URI from the server, layers, CRS and tile coordinates, then the protected FetchTile overload
 * downloads it and copies image content into the caller's stream. Failures are logged at debug
 * level and reported as false; an ArcGIS error with code 498 is instead handed to the base class
 * fetch. Tile bounds, tile lookup and axis orientation come from the chosen spatial reference.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Esri.ArcGISRuntime.Http;
using NLog;

using Alrinor.Sprout.Geomatics.Geospatial.Esri;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    public sealed class ArcGISMapImageTileSource : TileSource
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ArcGISMapImageServer arcGISMapImageServer;
        private readonly string crsCode;
        /// <summary>
        /// The client is built on the first read of Value, so the server's credential is read at
        /// that moment rather than during construction.
        /// </summary>
        private readonly Lazy<HttpClient> httpClient;
        private string name;

		public ArcGISMapImageTileSource(ArcGISMapImageServer arcGISMapImageServer, string crsCode, ICredentials credentials) : base(credentials)
		{
			string layers;
			// A null or empty crsCode skips everything and ends in ArgumentNullException; a null
			// server throws ArgumentNullException before any field is set.
			if (!string.IsNullOrEmpty(crsCode))
			{
				this.arcGISMapImageServer = (arcGISMapImageServer ?? throw new ArgumentNullException("predefinedServerLayer"));
				string serverName = arcGISMapImageServer.Name;
				string text = "/";
				// Enabled layer names are joined with a trailing pipe: layers A, B and C with B
				// disabled give "A|C|", so Name becomes "<server>/A|C|/<crsCode>".
				layers = (from l in ArcGISMapImageServer.GetLayerNames(this.arcGISMapImageServer.Layer)
					where !arcGISMapImageServer.DisabledLayers.Contains(l)
					select l).Aggregate(string.Empty, (string current, string innenLayer) => current + innenLayer + "|");
				this.crsCode = crsCode;
				this.Name = string.Concat(new string[]
				{
					serverName,
					text,
					layers,
					"/",
					crsCode
				});
				// This default is kept when the code is one EPSG:4326 supports; httpClient is
				// assigned before either return, so every constructed instance has it.
				SpatialReference = Epsg4326SpatialReference.DefaultInstance;
				httpClient = new Lazy<HttpClient>(delegate
				{
					ArcGISHttpClientHandler arcGISHttpClientHandler = new ArcGISHttpClientHandler();
					arcGISHttpClientHandler.ArcGISCredential = this.arcGISMapImageServer.ArcGISCredential;
					return new HttpClient(arcGISHttpClientHandler);
				});
				if (Epsg4326SpatialReference.DefaultInstance.SupportsCode(crsCode))
				{
					return;
				}
				int num;
				// Any other code must parse as an EPSG number; otherwise construction fails with
				// NotSupportedException.
				if (Conversion.TryParseEpsgCode(crsCode, out num))
				{
					SpatialReference = new EpsgSpatialReference(num);
					return;
				}
				throw new NotSupportedException();
			}
			throw new ArgumentNullException("crs");
		}

        /// <summary>
        /// The Y axis counts the other way for any spatial reference that is not geodetic.
        /// </summary>
        public override bool IsYAxisInversed => !SpatialReference.IsGeodetic;
        public override string Name
        {
            get => name;

            protected set => name = value;
        }
        public override IServiceServer ServiceServer => arcGISMapImageServer;

        public override async Task<bool> FetchTile(TileDefinition tileDefinition, Stream targetStream, CancellationToken cancellationToken)
        {
            string requestUri = ArcGISMapImageServer.GetMapRequest(ArcGISMapImageServer.GetMapRequestFormat(arcGISMapImageServer, arcGISMapImageServer.Layer, crsCode), tileDefinition.TileSize, tileDefinition.ZoomLevel, tileDefinition.X, tileDefinition.Y, SpatialReference);
            // Without a URI no request is sent and the tile is reported as not fetched.
            if (requestUri == null)
            {
                Logger.Debug("ArcGISMapImageTileSource.FetchTile: no request could be built");
                return false;
            }
            return await FetchTile(targetStream, cancellationToken, requestUri);
        }

        public override Task<object> GetFeatureInfo(IServiceLayer serviceLayer, TileDefinition tileDefinition, double wgs84Latitude, double wgs84Longitude, WebFeatureInfoKind webFeatureInfoKind, CancellationToken cancellationToken)
        {
            // Only FeatureQueryResult is answered; for any other kind the returned Task reference
            // itself is null.
            return (webFeatureInfoKind == WebFeatureInfoKind.FeatureQueryResult) ? arcGISMapImageServer.GetFeatureInfo(serviceLayer, wgs84Latitude, wgs84Longitude, cancellationToken) : null;
        }

        public override void GetRelativePosition(TileDefinition tileDefinition, int rowMin, int rowMax, int colMin, int colMax,
            out int relTileX, out int relTileY)
        {
            // Pixel offset inside the assembled image, e.g. X=5, rowMin=3, TileSize=256 gives 512.
            relTileX = (tileDefinition.X - rowMin) * tileDefinition.TileSize;
            // With an inverted axis Y counts down from colMax: Y=2, colMax=4, TileSize=256 gives
            // 512; otherwise it counts up from colMin.
            relTileY = (IsYAxisInversed ? (colMax - tileDefinition.Y) : (tileDefinition.Y - colMin)) * tileDefinition.TileSize;
        }

        public override SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition)
        {
            return SpatialReference.GetTileBounds(tileDefinition);
        }

        public override TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel)
        {
            return SpatialReference.GetTileDefinition(latitude, longitude, zoomLevel, this);
        }

        protected override async Task<bool> FetchTile(Stream targetStream, CancellationToken cancellationToken, string requestUri)
        {
            if (httpClient.Value == null)
            {
                return false;
            }
            try
            {
                using (HttpResponseMessage httpResponseMessage = await httpClient.Value.GetAsync(requestUri, cancellationToken))
                {
                    // A cancellation seen here is caught by the general handler below and becomes
                    // false.
                    cancellationToken.ThrowIfCancellationRequested();
                    httpResponseMessage.EnsureSuccessStatusCode();
                    if (httpResponseMessage.Content == null)
                    {
                        Logger.Debug("ArcGISMapImageTileSource.FetchTile: response without content");
                        return false;
                    }
                    string mediaType = httpResponseMessage.Content.Headers?.ContentType?.MediaType;
                    // A response with no content type is accepted; only an explicitly non-image
                    // type is rejected.
                    if (mediaType != null && !mediaType.StartsWith("image/"))
                    {
                        Logger.Debug("ArcGISMapImageTileSource.FetchTile: unexpected content type {0}", mediaType);
                        return false;
                    }
                    using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync())
                    {
                        if (stream == null)
                        {
                            return false;
                        }
                        // The copy is synchronous and leaves targetStream open and positioned
                        // after the data for the caller.
                        stream.CopyTo(targetStream);
                    }
                }
            }
            catch (ArcGISWebException ex)
            {
                // Only code 498 retries the same URI through the base class; any other ArcGIS
                // error is logged and returns false.
                if ((int)ex.Code != 498)
                {
                    Logger.Debug(ex, "ArcGISMapImageTileSource.FetchTile");
                    return false;
                }
                return await base.FetchTile(targetStream, cancellationToken, requestUri);
            }
            catch (WebException exception)
            {
                Logger.Debug(exception, "ArcGISMapImageTileSource.FetchTile");
                return false;
            }
            catch (Exception ex3)
            {
                Logger.Debug(ex3, "ArcGISMapImageTileSource.FetchTile");
                return false;
            }
            // True is reached only after the image bytes were copied.
            return true;
        }
    }
}
