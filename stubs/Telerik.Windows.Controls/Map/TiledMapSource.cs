// Stands in for Telerik's map TiledMapSource: a source of square tiles addressed by tile level and position (no downloading here;
// the map control asks GetTileUri for each tile it shows).
using System;
using System.Collections.Generic;
using System.Net;

namespace Telerik.Windows.Controls.Map
{
    public abstract class TiledMapSource : IMapSource
    {
        protected TiledMapSource(int minZoomLevel, int maxZoomLevel, int tileWidth, int tileHeight)
        {
            this.MinZoomLevel = minZoomLevel;
            this.MaxZoomLevel = maxZoomLevel;
            this.TileWidth = tileWidth;
            this.TileHeight = tileHeight;
            this.UniqueId = Guid.NewGuid().ToString();
        }

        public event EventHandler InitializeCompleted;

        public string UniqueId { get; set; }

        public int MinZoomLevel { get; }

        public int MaxZoomLevel { get; }

        public int TileWidth { get; }

        public int TileHeight { get; }

        /// <summary>The credentials sent with tile requests (set when a server asks for authentication).</summary>
        public ICredentials RequestCredentials { get; set; }

        public abstract void Initialize();

        /// <summary>The address of a tile: the tile level counts the tile's own size too (level 8 + zoom for 256-pixel tiles).</summary>
        public Uri GetTileUri(int tileLevel, int tilePositionX, int tilePositionY)
        {
            return this.GetTile(tileLevel, tilePositionX, tilePositionY);
        }

        protected abstract Uri GetTile(int tileLevel, int tilePositionX, int tilePositionY);

        /// <summary>The map zoom level of a tile level: the tile level less the power of two of the tile width.</summary>
        protected int ConvertTileToZoomLevel(int tileLevel)
        {
            return tileLevel - (int)Math.Round(Math.Log(this.TileWidth, 2));
        }

        protected virtual void OnHttpAuthenticationRequired(Uri uri, string type, Dictionary<string, string> attributes)
        {
        }

        protected void RaiseInitializeCompleted()
        {
            this.InitializeCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}
