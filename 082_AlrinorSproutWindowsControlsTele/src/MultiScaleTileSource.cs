using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Provides a base class for multiscaled image generators.
    /// </summary>
    public abstract class MultiScaleTileSource : DependencyObject
    {
        /// <summary>
        /// Offset added to every requested level. For example, 256-pixel tiles give a shift of 8,
        /// so requested level 0 reads tile level 8.
        /// </summary>
        private readonly int zoomLevelShift;
        /// <summary>
        /// Tiles currently being loaded. This blocks duplicate concurrent loads, and eviction skips
        /// these keys.
        /// </summary>
        private readonly ConcurrentHashSet<TileId> requests = new ConcurrentHashSet<TileId>();
        private readonly ConcurrentDictionary<TileId, CacheItem> tileCache = new ConcurrentDictionary<TileId, CacheItem>();
        /// <summary>
        /// Tiles that returned no data. They are not requested again until Refresh clears this set.
        /// </summary>
        private readonly ConcurrentHashSet<TileId> unavailableTiles = new ConcurrentHashSet<TileId>();
        /// <summary>
        /// Counter stamped on each load or cache hit. A lower stamp means the tile was used less
        /// recently.
        /// </summary>
        private ulong cachePosition;
        private int evict;
        /// <summary>
        /// Cutoff for eviction. Only tiles stamped before the latest RequestTiles pass may be
        /// removed, so tiles in the current view survive.
        /// </summary>
        private ulong maxEvictCachePosition;
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiScaleTileSource"/> class.
        /// </summary>
        /// <param name="imageWidth">The image width.</param>
        /// <param name="imageHeight">The image height.</param>
        /// <param name="tileWidth">The tile width.</param>
        /// <param name="tileHeight">The tile height.</param>
        /// <param name="tileOverlap">The tile overlap.</param>
        /// <exception cref="System.ArgumentException">
        /// Thrown when at least one of the arguments are negative.
        /// or
        /// Thrown when the tile is smaller then the tile overlap.
        /// </exception>
        protected MultiScaleTileSource(int imageWidth, int imageHeight, int tileWidth, int tileHeight, int tileOverlap)
        {
            if (imageWidth <= 0)
                throw new ArgumentException("imageWidth");
            if (imageHeight <= 0)
                throw new ArgumentException("imageHeight");
            if (tileWidth <= 0)
                throw new ArgumentException("tileWidth");
            if (tileHeight <= 0)
                throw new ArgumentException("tileHeight");
            if (tileOverlap < 0)
                throw new ArgumentException("tileOverlap");

            // For example, a 256-pixel tile allows an overlap of at most 128.
            if (tileWidth < tileOverlap * 2 || tileHeight < tileOverlap * 2)
                throw new ArgumentOutOfRangeException("tileOverlap", "Tile width/height must be more than twice the tile overlap.");

            this.TileWidth = tileWidth;
            this.TileHeight = tileHeight;
            this.TileOverlap = tileOverlap;
            // Truncated toward zero. A 4096-wide image with 256 tiles gives 4, and an image
            // narrower than one tile gives 0.
            this.LevelCount = (int)System.Math.Log((double)imageWidth / tileWidth, 2);
            // Rounding absorbs floating error, so a power of two such as 256 yields exactly 8.
            this.zoomLevelShift = (int)System.Math.Round(System.Math.Log(tileWidth, 2));
        }

        /// <summary>
        /// Gets the maximum tile cache size.
        /// </summary>
        /// <value>The maximum tile cache size.</value>
        public int MaxTileCacheSize { get; set; } = 100;

        /// <summary>
        /// Occurs when a new group of tiles is available.
        /// </summary>
        public event EventHandler TilesAvailable;

        /// <summary>
        /// Gets the count of the zoom levels in the multiscaled image.
        /// </summary>
        public int LevelCount { get; }

        /// <summary>
        /// Gets the height of each tile in pixels.
        /// </summary>
        public int TileHeight { get; }

        /// <summary>
        /// Gets the the number of overlapping pixels between adjacent tiles, in all four directions.
        /// </summary>
        public int TileOverlap { get; }

        /// <summary>
        /// Gets the width of each tile in pixels.
        /// </summary>
        public int TileWidth { get; }

        /// <summary>
        /// Clears the white list of unavailable tiles.
        /// </summary>
        public void Refresh()
        {
            this.unavailableTiles.Clear();
        }

        /// <summary>
        /// Retrieves the multi-scaled image tiles from within the specified rectangle.
        /// </summary>
        /// <param name="startTileX">The start tile x-axis position.</param>
        /// <param name="startTileY">The start tile y-axis position.</param>
        /// <param name="endTileX">The end tile x-axis position</param>
        /// <param name="endTileY">The end tile y-axis position.</param>
        /// <param name="startLevel">The start zoom level.</param>
        /// <param name="endLevel">The end zoom level.</param>
        public void RequestTiles(int startTileX, int startTileY, int endTileX, int endTileY, int startLevel, int endLevel)
        {
            // Taken before hits are re-stamped, so every tile touched in this pass ends up at or
            // above the cutoff.
            this.maxEvictCachePosition = this.cachePosition;
            for (int level = startLevel; level <= endLevel; level++)
            {
                // Tile coordinates are given at endLevel, and each coarser level halves them. For
                // example, x=10 at endLevel 5 becomes 10>>2 = 2 at level 3.
                int zoom = endLevel - level;
                int col1 = startTileX >> zoom;
                int row1 = startTileY >> zoom;
                int col2 = endTileX >> zoom;
                int row2 = endTileY >> zoom;
                int tileLevel = level + this.zoomLevelShift;
                for (int row = row1; row <= row2; row++)
                {
                    for (int col = col1; col <= col2; col++)
                    {
                        TileId tileId = new TileId(tileLevel, col, row);
                        // Do not send multiple requests for the same tile.
                        if (this.unavailableTiles.Contains(tileId))
                            continue;
                        CacheItem cacheItem;
                        if (this.tileCache.TryGetValue(tileId, out cacheItem))
                        {
                            // Re-stamping marks the hit as most recently used.
                            cacheItem.CachePosition = this.cachePosition++;
                        }
                        else
                        {
                            // Loads run on the thread pool. RequestTile drops a tile that is
                            // already being loaded.
                            Task.Run(() => this.RequestTile(tileId)).ContinueWithErrorLogging();
                        }
                    }
                }
            }

            // Runs after stamping so that the tiles just requested stay above the cutoff.
            this.Evict();
        }

        /// <summary>
        /// Returns the cached tile or null. On a miss it starts a background load unless the tile
        /// is known to be unavailable.
        /// </summary>
        internal TileSource GetTileSource(TileId tileId)
        {
            CacheItem cacheItem;
            if (this.tileCache.TryGetValue(tileId, out cacheItem))
            {
                return cacheItem.TileSource;
            }
            if (!this.unavailableTiles.Contains(tileId))
            {
                Task.Run(() => this.RequestTile(tileId)).ContinueWithErrorLogging();
            }
            return null;
        }

        internal void RequestTiles(MultiScaleImageState state)
        {
            // This also keeps GetImageBounds from dividing by a zero viewport width.
            if (state.CanvasWidth <= 0 || state.ViewportWidth <= 0)
                return;

            Rect imageBounds = GetImageBounds(state.Zoom, state);
            if (imageBounds.IsEmpty)
                return;
            double nativeTileWidth = state.TileWidth * state.ScaleFactor;
            double nativeTileHeight = state.TileHeight * state.ScaleFactor;
            // Converts the visible rectangle to tile indices. The end index uses Ceiling minus 1
            // so a partly visible tile is included; for example, Right 600 with 256-pixel tiles
            // gives 2.
            int startTileX = (int)(imageBounds.X / nativeTileWidth);
            int startTileY = (int)(imageBounds.Y / nativeTileHeight);
            int endTileX = (int)System.Math.Ceiling(imageBounds.Right / nativeTileWidth) - 1;
            int endTileY = (int)System.Math.Ceiling(imageBounds.Bottom / nativeTileHeight) - 1;

            // Coordinates are doubled because endLevel is ZoomLevel + 1, one level finer than the
            // tiles computed above.
            this.RequestTiles(startTileX << 1, startTileY << 1, endTileX << 1, endTileY << 1, state.ZoomLevel, state.ZoomLevel + 1);
        }

        /// <summary>
        /// Loads the data of a single tile.
        /// </summary>
        /// <param name="tileLevel">The tile zoom level.</param>
        /// <param name="tilePositionX">The tile x-axis position.</param>
        /// <param name="tilePositionY">The tile y-axis position.</param>
        /// <returns>The tile data as a byte array or stream, or <c>null</c> if the tile is not available.</returns>
        protected abstract object GetTile(int tileLevel, int tilePositionX, int tilePositionY);

        private static Rect GetImageBounds(double zoom, MultiScaleImageState state)
        {
            double originX = -state.CanvasWidth * state.ViewportOrigin.X / state.ViewportWidth;
            double originY = -state.CanvasWidth * state.ViewportOrigin.Y / state.ViewportWidth;
            Rect imageBounds = new Rect(0, 0, zoom * state.TileWidth, zoom * state.TileHeight);
            Rect canvasBounds = new Rect(-originX, -originY, state.CanvasWidth, state.CanvasHeight);
            imageBounds.Intersect(canvasBounds);
            return imageBounds;
        }

        private void Evict(TileId tileId)
        {
            // Nothing is removed while the cache is within MaxTileCacheSize or while the tile is
            // being loaded.
            if (tileId == null || this.tileCache.Count <= this.MaxTileCacheSize || this.requests.Contains(tileId))
                return;
            CacheItem ci;
            this.tileCache.TryRemove(tileId, out ci);
        }

        private void Evict()
        {
            if (this.tileCache.Count <= this.MaxTileCacheSize)
                return;
            // The evict flag lets only one eviction pass run at a time. Concurrent calls return
            // immediately.
            Task.Run(() =>
            {
                if (Interlocked.CompareExchange(ref this.evict, 1, 0) != 0)
                    return;
                try
                {
                    var max = this.maxEvictCachePosition;

                    // Walks a snapshot oldest first. It stops at the cutoff or once the cache is
                    // back within MaxTileCacheSize.
                    foreach (var kv in this.tileCache.ToArray().OrderBy(kv => kv.Value.CachePosition))
                    {
                        if (kv.Value.CachePosition >= max)
                            break;
                        this.Evict(kv.Key);
                        if (this.tileCache.Count <= this.MaxTileCacheSize)
                            break;
                    }
                }
                finally
                {
                    Interlocked.Exchange(ref this.evict, 0);
                }
            });
        }

        private void FireTileAvailable()
        {
            // Copying the handler keeps a concurrent unsubscribe from nulling it between the check
            // and the call. The event is raised on the dispatcher thread because loads run on pool
            // threads.
            var evt = this.TilesAvailable;
            if(evt==null)
                return;
            this.Dispatcher?.BeginInvoke(
                new Action(
                    () => evt(this, EventArgs.Empty)));
        }

        private void RequestTile(TileId tileId)
        {
            // Add fails when another thread is already loading this tile.
            if (!this.requests.Add(tileId))
                return;            
            try
            {
            object tile = this.GetTile(tileId.Level, tileId.X, tileId.Y);
            // GetTile may return a byte array, a MemoryStream or another Stream. Any other result
            // counts as unavailable.
            byte[] tileData = tile as byte[];
            if (tileData == null)
            {
                MemoryStream ms = tile as MemoryStream;
                if (ms != null)
                {
                    ms.Position = 0;
                    tileData = ms.ToArray();
                }
                else
                {
                    Stream stream = tile as Stream;
                    if (stream != null)
                    {
                        MemoryStream src = new MemoryStream();
                        // The stream must be seekable, since it is read from its start.
                        stream.Position = 0;
                        stream.CopyTo(src);
                        src.Position = 0;
                        tileData = src.ToArray();
                    }
                    else
                    {
                        tileData = null;
                    }
                }
            }
            // An empty array is treated as unavailable, the same as null.
            if (tileData != null&& tileData.Length!=0)
            {
                var cacheItem = new CacheItem
                {
                    TileSource = new TileSource(tileId, tileData),
                    CachePosition = this.cachePosition++
                };
                this.tileCache.AddOrUpdate(tileId, k => cacheItem, (k, v) => cacheItem);
                this.FireTileAvailable();
            }
            else
            {
                this.unavailableTiles.Add(tileId);
            }
            }
            finally
            {
            // On success, removed only after the cache entry exists, so eviction cannot target a tile while it
            // is loading.
            this.requests.Remove(tileId);
            }
        }

        /// <summary>
        /// Tile data paired with its last-access stamp.
        /// </summary>
        private sealed class CacheItem
        {
            public ulong CachePosition { get; set; }

            public TileSource TileSource { get; set; }
        }
    }
}
