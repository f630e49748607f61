using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Serves tiles cache-first; a tile fetched from its source is cached before it is returned.
    /// </summary>
    public sealed class TileProvider
    {
        /// <summary>
        /// Fetches tiles for any tile source.
        /// </summary>
        /// <param name="tileDefinition">Tile definition.</param>
        public async Task<byte[]> GetTile(TileDefinition tileDefinition)
        {
            if (tileDefinition == null)
                throw new ArgumentNullException(nameof(tileDefinition));

            return await GetTile(tileDefinition, CancellationToken.None);
        }

        /// <summary>
        /// Fetches tiles for any tile source.
        /// </summary>
        /// <param name="tileDefinition">Tile definition.</param>
        /// <param name="cancellationToken">The token for requesting task cancellation.</param>
        public async Task<byte[]> GetTile(TileDefinition tileDefinition, CancellationToken cancellationToken)
        {
            if (tileDefinition == null)
                throw new ArgumentNullException(nameof(tileDefinition));

            if (TileCache.IsCached(tileDefinition))
                return TileCache.GetTileData(tileDefinition);

            var tileSource = tileDefinition.TileSource;
            var memoryStream = new MemoryStream();
            var fetched = await tileSource.FetchTile(tileDefinition, memoryStream, cancellationToken);
            // Cancellation after the fetch returns stops a half-written stream from being cached.
            cancellationToken.ThrowIfCancellationRequested();

            // Null means the source had no tile; nothing is cached in that case.
            if (!fetched)
                return null;

            var result = memoryStream.ToArray();
            if (TileCache.AddTile(tileDefinition, result))
                return result;

            // An empty array, unlike null, signals that the tile was fetched but the cache did not
            // accept it.
            return new byte[0];
        }

        /// <summary>
        /// Tries to fetch a tile by the tile definition.
        /// </summary>
        /// <param name="tileDefinition">Tile definition.</param>
        public byte[] TryGetCachedTile(TileDefinition tileDefinition)
        {
            if (tileDefinition == null)
                throw new ArgumentNullException(nameof(tileDefinition));

            if (TileCache.IsCached(tileDefinition))
                return TileCache.GetTileData(tileDefinition);

            // Never fetches from the source, so a miss costs no request.
            return null;
        }
    }
}
