using System;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Identifies one tile of a multiscaled image by its level and its column and row on that level.
    /// Two ids with the same level, column and row are equal, so an id keys the tile caches.
    /// </summary>
    public sealed class TileId : IEquatable<TileId>
    {
        public TileId(int level, int x, int y)
        {
            this.Level = level;
            this.X = x;
            this.Y = y;
        }

        public int Level { get; }

        public int X { get; }

        public int Y { get; }

        public bool Equals(TileId other)
        {
            return other != null && other.Level == this.Level && other.X == this.X && other.Y == this.Y;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as TileId);
        }

        public override int GetHashCode()
        {
            return (this.Level * 397 ^ this.X) * 397 ^ this.Y;
        }
    }
}
