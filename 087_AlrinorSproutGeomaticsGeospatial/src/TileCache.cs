using System.Collections.Concurrent;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Holds the data of fetched tiles in memory, keyed by their tile definition.
    /// </summary>
    internal static class TileCache
    {
        private static readonly ConcurrentDictionary<TileDefinition, byte[]> Tiles = new ConcurrentDictionary<TileDefinition, byte[]>();

        /// <summary>Adds the data of a tile; false if the tile is cached already.</summary>
        public static bool AddTile(TileDefinition tileDefinition, byte[] data)
        {
            return Tiles.TryAdd(tileDefinition, data);
        }

        /// <summary>Gets the cached data of a tile; null if it is not cached.</summary>
        public static byte[] GetTileData(TileDefinition tileDefinition)
        {
            return Tiles.TryGetValue(tileDefinition, out var data) ? data : null;
        }

        /// <summary>Gets a value indicating whether the tile is cached.</summary>
        public static bool IsCached(TileDefinition tileDefinition)
        {
            return Tiles.ContainsKey(tileDefinition);
        }
    }
}
