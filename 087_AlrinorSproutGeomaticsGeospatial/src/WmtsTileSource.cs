/*
 * Exposes one layer, style and tile matrix set of a WMTS server as a tile source that other code
 * can fetch tiles from. The constructor checks the server, layer and matrix set for null, builds
 * the display name from the server name and the layer-style key, and picks the spatial reference
 * from the matrix set's CRS code and the server's axis setting. FetchTile chooses a request
 * encoding, builds the tile URL and hands the download to the base class. Whenever the spatial
 * reference is the shared EPSG:3857 instance, tile rows are flipped, both in request URLs and in
 * relative pixel positions.
 */
using NLog;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    using Wmts;

    public sealed class WmtsTileSource : TileSource
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly WmtsLayer layer;
        private readonly WmtsStyle style;
        private readonly WmtsServer wmtsServer;
        private string name;
        private readonly WmtsTileMatrixSet tileMatrixSet;

        public WmtsTileSource(WmtsServer wmtsServer, WmtsLayer layer, WmtsTileMatrixSet tileMatrixSet, WmtsStyle style, ICredentials credentials)
            : base(credentials)
        {
            this.wmtsServer = wmtsServer ?? throw new ArgumentNullException("wmtsServer");
            this.layer = layer ?? throw new ArgumentNullException("layer");
            this.style = style;

            this.tileMatrixSet = tileMatrixSet ?? throw new ArgumentNullException("tileMatrixSet");

            var layerKey = WmtsLayer.GetLayerStyleKey(this.layer, this.style);

            // The name combines the server name and the layer-style key, so it stays the same for
            // the same server, layer and style.
            this.Name = this.wmtsServer.Name + " " + layerKey;

            this.SpatialReference = SpatialReferenceFactory.GetSpatialReference(tileMatrixSet.CrsCode, wmtsServer.InvertAxisOrientation);
        }

        /// <summary>
        /// This is a reference comparison, so it is true only when the factory returned the shared
        /// EPSG:3857 instance.
        /// </summary>
        public override bool IsYAxisInversed => this.SpatialReference == Epsg3857SpatialReference.DefaultInstance;

        public override string Name
        {
            get { return this.name; }
            protected set { this.name = value; }
        }

        public override IServiceServer ServiceServer => this.wmtsServer;
        public WmtsTileMatrixSet TileMatrixSet => this.tileMatrixSet;

        public async override Task<bool> FetchTile(TileDefinition tileDefinition, Stream targetStream, CancellationToken cancellationToken)
        {
            WmtsOperationEncoding encoding;

            // Prefer KVP, otherwise take the first encoding offered by the layer.
            if (this.layer.Encoding.ContainsKey(WmtsOperationEncoding.KVP))
            {
                encoding = WmtsOperationEncoding.KVP;
            }
            else
            {
                // If the layer offers no encodings, this yields the enum's default value.
                encoding = this.layer.Encoding.Keys.FirstOrDefault();
            }

            // The section 7.3 of the wmts specification describes rest resource urls.
            // RESTful requests need a tile resource template from the server metadata.
            if (encoding == WmtsOperationEncoding.RESTful &&
                !this.layer.Resources.Any(r => r.ResourceKind == WmtsResourceKind.Tile && !String.IsNullOrEmpty(r.Template)))
            {
                // The tile is reported as not fetched, and no request is sent.
                return false;
            }

            var getMapRequestFormat = WmtsServer.GetMapRequestFormat(this.wmtsServer, this.layer, this.style, encoding);
            var requestUrl = WmtsLayer.GetMapRequest(this.layer, this.TileMatrixSet, encoding, getMapRequestFormat, tileDefinition.ZoomLevel, tileDefinition.X, this.GetPyramidYCoordinate(tileDefinition.ZoomLevel, tileDefinition.Y));

            if (requestUrl == null)
            {
                Logger.Debug("Error fetching requestUrl");
                return false;
            }

            var fetchResult = await this.FetchTile(targetStream, cancellationToken, requestUrl);
            return fetchResult;
        }

        public override void GetRelativePosition(TileDefinition tileDefinition, int rowMin, int rowMax, int colMin, int colMax, out int relTileX, out int relTileY)
        {
            // The offset is in pixels; with X 5, rowMin 3 and TileSize 256, relTileX is 512.
            relTileX = (tileDefinition.X - rowMin) * tileDefinition.TileSize;
            // When inverted, rows count down from colMax; colMax 10 and Y 8 give 2 * 256 = 512.
            relTileY = ((this.IsYAxisInversed ? (colMax - tileDefinition.Y) : (tileDefinition.Y - colMin))) *
                       tileDefinition.TileSize;
        }

        public override SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition)
        {
            return this.SpatialReference.GetTileBounds(tileDefinition);
        }

        public override TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel)
        {
            return this.SpatialReference.GetTileDefinition(latitude, longitude, zoomLevel, this);
        }

        private int GetPyramidYCoordinate(int zoomlevel, int y)
        {
            // Flips the row within the 2^zoom grid for EPSG:3857; at zoom 2, y 0 becomes 4 - 1 - 0
            // = 3.
            return this.SpatialReference != Epsg3857SpatialReference.DefaultInstance ? y : (int)(Math.Pow(2, zoomlevel) - 1 - y);
        }
    }
}
