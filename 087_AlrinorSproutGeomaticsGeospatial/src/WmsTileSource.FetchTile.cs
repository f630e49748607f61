/*
 * Fetches one tile by building a WMS map request URL from the server's layer, WMS version and a
 * request format chosen for this source's CRS code, plus the tile's size, zoom and X/Y. The URL
 * goes, with the stream and token, to the other FetchTile overload, whose result is returned.
 */
using Alrinor.Sprout.Geometry.Contracts;

using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    public sealed partial class WmsTileSource
    {
        /// <inheritdoc/>
        public override async Task<bool> FetchTile(
            TileDefinition tileDefinition,
            Stream targetStream,
            CancellationToken cancellationToken)
        {
            // Stays false when no URL can be built, so that case returns false without any fetch.
            var shouldCancel = false;
            var mapRequestFormat = Wms.WmsServer.GetMapRequestFormat(
                this.wmsServer,
                this.wmsServer.Layer,
                this.crsCode);

            var url = Wms.WmsLayer.GetMapRequest(
                this.wmsServer.Layer,
                this.wmsServer.WmsVersion,
                mapRequestFormat,
                tileDefinition.TileSize,
                tileDefinition.ZoomLevel,
                tileDefinition.X,
                tileDefinition.Y,
                this.SpatialReference);

            if (url != null)
            {
                shouldCancel = await this.FetchTile(
                    targetStream,
                    cancellationToken,
                    url);
            }
            else
            {
                Logger.Debug("Unable to create URL to fetch tile");
            }

            return shouldCancel;
        }
    }
}
